/*
 * Names used by AssembleSettingsLoader for the settings element and its two values.
 */
namespace alnevan.galnelio.ui.loader
{
    public class AssembleSettingsXml
    {
        public const string PinningEnabled = "PinningEnabled";
        public const string AssembleSettings = "AssembleSettings";
        public const string TitleAttributeName = "TitleAttributeName";
    }
}
