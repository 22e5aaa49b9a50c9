/*
 * Holds name constants for auto-complete box settings. Declaration order has no meaning for const
 * strings, so the block name can sit among its parts.
 */
namespace alnevan.galnelio.ui.loader
{
    public static class AutoCompleteBoxSettingsXml
    {
        public const string DataSource = "DataSource";
        public const string FilterParameter = "FilterParameter";
        public const string ValueAttribute = "ValueAttribute";
        public const string AutoCompleteBoxSettings = "AutoCompleteBoxSettings";
        public const string WatermarkText = "WatermarkText";
    }
}
