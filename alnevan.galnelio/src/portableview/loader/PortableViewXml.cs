/*
 * Holds the names for portable view markup, covering its default logo option and template, the
 * disabled flag, and singular and plural pairs for logo options and data sources.
 */
namespace alnevan.galnelio.portableview.loader
{
    /// <summary>
    /// Element and attribute names of the portable view markup.
    /// </summary>
    public static class PortableViewXml
    {
        /// <summary>
        /// Being const, these values are compiled into callers, which must be rebuilt after a
        /// change.
        /// </summary>
        public const string PortableView = "PortableView";
        public const string PortableViews = "PortableViews";
        public const string Key = "Key";
        public const string Name = "Name";
        public const string Label = "Label";
        public const string AppName = "AppName";
        public const string DefaultLogoOption = "DefaultLogoOption";
        public const string DefaultTemplate = "DefaultTemplate";
        public const string Disabled = "Disabled";
        public const string LogoOption = "LogoOption";
        public const string LogoOptions = "LogoOptions";
        public const string DataSources = "DataSources";
        public const string DataSource = "DataSource";
    }
}
