/*
 * Describes a labeled section visual with a label and an upper label stored as strings. Applying a
 * data tag can overwrite or fill in the label, and culturization tokenizes both labels.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.ui;
using System;

namespace alnevan.galnelio.hub.definition.visual
{
    public class Section : Visual<Section>, ILabeled
    {
        public override string Type { get { return "Section"; } }

        public string Label()
        {
            return Properties.String(Names.Label);
        }

        public Section Label(string label)
        {
            Properties.String(Names.Label, label);
            return this;
        }

        public string LabelUpper()
        {
            return Properties.String(Names.LabelUpper);
        }

        public Section LabelUpper(string label)
        {
            Properties.String(Names.LabelUpper, label);
            return this;
        }

        public Section()
            : base(Names.Section)
        {
        }

        public Section(PropertyCollection properties)
            : base(properties)
        {
        }

        #region Base class overrides

        /// <summary>
        /// A non-null tag always replaces the label with the tag's label. Without a tag, an empty
        /// label is filled from the DataTag() string wrapped in braces, so "Total" becomes
        /// "{Total}"; a label that is already set is kept.
        /// </summary>
        public override void ApplyDataTag(DataTag dataTag)
        {
            base.ApplyDataTag(dataTag);

            if (dataTag != null)
                Label(dataTag.Label);
            else
            {
                // The doubled braces are format escapes that produce literal braces around the
                // value.
                if (String.IsNullOrEmpty(Label()) && !String.IsNullOrEmpty(DataTag()))
                    Label(String.Format("{{{0}}}", DataTag()));
            }
        }


        protected override void culturize(Func<string, string> tokenizer)
        {
            base.culturize(tokenizer);
            Label(tokenizer(Label()));
            LabelUpper(tokenizer(LabelUpper()));
        }
        #endregion


        #region Nested Types

        private static class Names
        {
            public const string Label = "Label";
            public const string LabelUpper = "LabelUpper";
            public const string Section = "Section";
        }

        #endregion
    }
}
