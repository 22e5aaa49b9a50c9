/*
 * Holds size name constants: Width and Height, plus the Auto and Stretch names.
 */
namespace alnevan.galnelio.ui.loader
{
    public static class SizeXml
    {
        public const string Width = "Width";
        public const string Height = "Height";
        public const string Auto = "Auto";
        public const string Stretch = "Stretch";
    }
}
