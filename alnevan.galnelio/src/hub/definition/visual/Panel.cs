/*
 * Describes a panel visual with a title kept under the Title key; culturization passes the title
 * through the tokenizer after the base class has culturized its own parts.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.hub.definition.visual
{
    public class Panel : Visual<Panel>
    {
        public override string Type { get { return "Panel"; } }

        public string Title()
        {
            return Properties.String(Names.Title);
        }

        public Panel Title(string title)
        {
            Properties.String(Names.Title, title);
            return this;
        }


        public Panel()
            : base(Names.Panel)
        {
        }

        public Panel(PropertyCollection properties)
            : base(properties)
        {
        }

        #region Base class overrides

        protected override void culturize(Func<string, string> tokenizer)
        {
            base.culturize(tokenizer);
            // Read, tokenize and write back, so the stored title is replaced by its tokenized
            // form.
            Title(tokenizer(Title()));
        }
        #endregion


        #region Nested Types

        private static class Names
        {
            public const string Panel = "Panel";
            public const string Title = "Title";
        }

        #endregion
    }
}
