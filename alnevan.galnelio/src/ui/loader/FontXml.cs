/*
 * Holds name constants for a font element and its bold, italic, name and size parts.
 */
namespace alnevan.galnelio.ui.loader
{
    public static class FontXml
    {
        public const string Font = "Font";
        public const string IsBold = "IsBold";
        public const string IsItalic = "IsItalic";
        public const string Name = "Name";
        public const string Size = "Size";
    }
}
