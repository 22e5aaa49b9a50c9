/*
 * Holds name constants for styles: reference, name, target control type, foreground and
 * background, size, a VisibleWhen condition and None. TargetControlType and None match
 * ControlXml's text.
 */
namespace alnevan.galnelio.ui.loader
{
    public static class StyleXml
    {
        public const string Style = "Style";
        public const string Styles = "Styles";
        public const string Ref = "Ref";
        public const string Name = "Name";
        public const string TargetControlType = "TargetControlType";
        public const string Foreground = "Foreground";
        public const string Background = "Background";
        public const string None = "None";
        public const string VisibleWhen = "VisibleWhen";
        public const string Size = "Size";
    }
}
