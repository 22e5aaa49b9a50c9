/*
 * Holds name constants for radio list settings and their orientation.
 */
namespace alnevan.galnelio.ui.loader
{
    public static class RadioListSettingsXml
    {
        public const string RadioListSettings = "RadioListSettings";
        public const string Orientation = "Orientation";
    }
}
