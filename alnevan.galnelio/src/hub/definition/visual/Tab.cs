 /*
  * Describes a labelled tab whose label can be filled from a data tag and is tokenized during
  * culturizing.
  */
 using alnevan.galnelio.hub.query;
using alnevan.galnelio.hub.query.explicits;
using alnevan.galnelio.property;
using alnevan.galnelio.ui;

namespace alnevan.galnelio.hub.definition.visual
{
    public class Tab : Visual<Tab>, ILabeled
    {
        private static class Names { public const string Tab = "Tab", Label = "Label"; }

        public override string Type { get { return Names.Tab; } }

        public string Label() { return Properties.String(Names.Label); }
        public Tab Label(string label) { Properties.String(Names.Label, label); return this; }

        public Tab() : base(Names.Tab) { }
        public Tab(PropertyCollection properties) : base(properties) { }

        /// <summary>
        /// A supplied data tag always overwrites the label with its own, even when a label is
        /// already set. With no data tag, an empty label is filled from the element's DataTag
        /// string wrapped in braces, so a DataTag of Orders gives the label {Orders}. A label that
        /// is already present is kept.
        /// </summary>
        public override void ApplyDataTag(DataTag dataTag)
        {
            base.ApplyDataTag(dataTag);

            if (dataTag != null)
            {
                Label(dataTag.Label);
            }
            else
            {
                if (string.IsNullOrEmpty(Label()))
                {
                    if (!string.IsNullOrEmpty(DataTag()))
                        Label(string.Format("{{{0}}}", DataTag()));
                }
            }
        }

        protected override void culturize(System.Func<string, string> tokenizer)
        {
            base.culturize(tokenizer);
            Label(tokenizer(Label()));
        }
    }
}
