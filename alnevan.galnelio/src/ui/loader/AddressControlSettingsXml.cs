/*
 * Holds name constants for address control settings: the settings block, DefaultToHostCountry and
 * Mode.
 */
namespace alnevan.galnelio.ui.loader
{
    public static class AddressControlSettingsXml
    {
        public const string AddressControlSettings = "AddressControlSettings";
        public const string DefaultToHostCountry = "DefaultToHostCountry";
        public const string Mode = "Mode";
    }
}
