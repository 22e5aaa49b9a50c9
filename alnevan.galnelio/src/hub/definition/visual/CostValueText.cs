using System;

namespace alnevan.galnelio.hub.definition.visual
{
    /// <summary>
    /// Define the visual associated with an assignment on the client
    /// </summary>
    public class CostValueText : Field<CostValueText>
    {
        /// <summary>
        /// A string that identifies the type of the control.  This identifier is resolved by the client to a control class
        /// </summary>
        public override string Type
        {
            get
            {
                // The client gets the "CostValueText" control, matching the property set name.
                return Names.CostValueText;
            }
        }

        /// <summary>
        /// Gets the width of the block in characters.
        /// </summary>
        /// <returns>The width in characters.</returns>
        public int? WidthInCharacters()
        {
            // Yields null when no width is set.
            return this.Properties.IntOrDefault(Names.WidthInCharacters);
        }

        /// <summary>
        /// Sets the width of the block in characters.
        /// </summary>
        /// <param name="widthInCharacters">Width in characters.</param>
        public CostValueText WidthInCharacters(int widthInCharacters)
        {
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
        public CostValueText SaveToCalculateLabel(string label)
        {
            Properties.String(Names.SaveToCalculateLabel, label);

            return this;
        }

        public CostValueText()
            : base(Names.CostValueText)
        {
        }

        public CostValueText(property.PropertyCollection properties)
            : base(properties)
        {
        }

        /// <summary>
        /// The base is localized first, then the save-to-calculate label.
        /// </summary>
        protected override void culturize(Func<string, string> tokenizer)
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
