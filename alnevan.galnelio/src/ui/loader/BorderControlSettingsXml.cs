/*
 * Element and value names used by BorderControlSettingsLoader when reading and writing the four
 * border settings.
 */
namespace alnevan.galnelio.ui.loader
{
    public class BorderControlSettingsXml
    {
        public const string BorderSettings = "BorderSettings";
        public const string BorderThickness = "BorderThickness";
        public const string BorderBrush = "BorderBrush";
        public const string Background = "Background";
        public const string CornerRadius = "CornerRadius";
    }
}
