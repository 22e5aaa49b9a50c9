using System;

namespace alnevan.galnelio.hub.definition.visual
{
    /// <summary>
    /// Items-field counterpart of CostValueText; both use the type name "CostValueText".
    /// </summary>
    public class CostValueTextItemsField : ItemsField<CostValueTextItemsField>
    {
        /// <summary>
        /// Gets the width of the block in characters.
        /// </summary>
        /// <returns>The width in characters.</returns>
        public int? WidthInCharacters()
        {
            // Yields null when no width has been set, leaving the width to the client.
            return this.Properties.IntOrDefault(Names.WidthInCharacters);
        }

        /// <summary>
        /// Sets the width of the block in characters.
        /// </summary>
        /// <param name="widthInCharacters">Width in characters.</param>
        public CostValueTextItemsField WidthInCharacters(int widthInCharacters)
        {
            // Accepts any int; zero or negative widths are stored without checking.
            this.Properties.Int(Names.WidthInCharacters, widthInCharacters);

            return this;
        }

        /// <summary>
        /// Gets the save to calculate label.
        /// </summary>
        /// <returns>The save to calculate label.</returns>
        public string SaveToCalculateLabel()
        {
            return Properties.String(Names.SaveToCalculateLabel);
        }

        /// <summary>
        /// Sets the save to calculate label.
        /// </summary>
        /// <param name="label">Label.</param>
        public CostValueTextItemsField SaveToCalculateLabel(string label)
        {
            Properties.String(Names.SaveToCalculateLabel, label);

            return this;
        }

        public CostValueTextItemsField()
            : base(Names.CostValueText)
        {
        }

        public CostValueTextItemsField(property.PropertyCollection properties)
            : base(properties)
        {
        }

        /// <summary>
        /// Only the save-to-calculate label is localized here; the width is a number and is left as
        /// it is.
        /// </summary>
        internal override void culturize(Func<string, string> tokenizer)
        {
            base.culturize(tokenizer);
            SaveToCalculateLabel(tokenizer(SaveToCalculateLabel()));
        }

        private static class Names
        {
            public const string CostValueText = "CostValueText";
            public const string WidthInCharacters = "WidthInCharacters";
            public const string SaveToCalculateLabel = "SaveToCalculateLabel";
        }
    }
}
