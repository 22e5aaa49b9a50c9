/*
 * Describes a text input field with a line count and a maximum length, both stored as integer
 * properties.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.visual
{
    public class TextBox : Field<TextBox>
    {
        private static class Names { public const string TextBox = "TextBox", Lines = "Lines", MaxLength = "MaxLength"; }

        public override string Type { get { return Names.TextBox; } }

        /// <summary>
        /// An unset line count reads as 1, and an unset maximum length reads as 0.
        /// </summary>
        public int Lines() { return Properties.IntOrDefault(Names.Lines, 1).Value; }
        public TextBox Lines(int lines) { Properties.Int(Names.Lines, lines); return this; }

        public int MaxLength() { return Properties.IntOrDefault(Names.MaxLength, 0).Value; }
        public TextBox MaxLength(int maxLength) { Properties.Int(Names.MaxLength, maxLength); return this; }

        public TextBox() : base(Names.TextBox) { }
        public TextBox(PropertyCollection properties) : base(properties) { }
    }
}
