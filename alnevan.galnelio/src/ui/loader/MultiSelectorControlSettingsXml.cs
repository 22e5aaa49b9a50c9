/*
 * Holds the XML names that MultiSelectorControlSettingsLoader uses, so reader and writer share
 * spellings.
 */
namespace alnevan.galnelio.ui.loader
{
    public class MultiSelectorControlSettingsXml
    {
        public const string MultiSelectorControlSettings = "MultiSelectorControlSettings";
        public const string EnableSelectAll = "EnableSelectAll";
    }
}
