/*
 * Describes a text label visual with text, a full-width flag and a nested Font. The font is cached
 * in a field and mirrored as a sub-collection under the Font key. onPropertiesSet restores the
 * font on load, and culturization rewrites the text through the tokenizer.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.hub.definition.visual
{
    public class Label : Visual<Label>
    {
        private Font _font;

        public override string Type { get { return "Label"; } }

        public string Text()
        {
            return Properties.String(Names.Text);
        }

        public Label Text(string text)
        {
            Properties.String(Names.Text, text);
            return this;
        }

        public bool FullWidth()
        {
            // FullWidth falls back to false.
            return Properties.BoolOrDefault(Names.FullWidth, false).Value;
        }

        public Label FullWidth(bool fullWidth)
        {
            Properties.Bool(Names.FullWidth, fullWidth);
            return this;
        }

        /// <summary>
        /// Creates the Font sub-collection on first read, so even a getter call adds a Font entry
        /// to the properties.
        /// </summary>
        public Font Font()
        {
            if (_font == null)
                _font = new Font(Properties.New(Names.Font));

            return _font;
        }

        public Label Font(Font font)
        {
            _font = font;
            // Passing null stores null under the key and clears the cache, so the next Font() call
            // creates a fresh font.
            Properties.Properties(Names.Font, _font == null ? null : _font.Properties);
            return this;
        }

        public Label()
            : base(Names.Label)
        {
        }

        public Label(PropertyCollection properties)
            : base(properties)
        {
        }


        #region Base class overrides
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            PropertyCollection fontPropertyCollection = Properties.Properties(Names.Font);

            if (fontPropertyCollection != null)
                _font = new Font(fontPropertyCollection);
        }

        /// <summary>
        /// Base culturization runs first, then the text is swapped for its tokenized form.
        /// </summary>
        protected override void culturize(Func<string, string> tokenizer)
        {
            base.culturize(tokenizer);
            Text(tokenizer(Text()));
        }
        #endregion


        #region Nested Types

        private static class Names
        {
            public const string Label = "Label";
            public const string Text = "Text";
            public const string FullWidth = "FullWidth";
            public const string Font = "Font";
        }

        #endregion
    }
}
