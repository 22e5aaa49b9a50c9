/*
 * Lists the element and attribute names read and written for a portable view configuration item; a
 * singular and plural name pair marks one item and its collection.
 */
namespace alnevan.galnelio.portableview.loader
{
    /// <summary>
    /// Element and attribute names of the portable view configuration item markup.
    /// </summary>
    public static class PortableViewConfigurationItemXml
    {
        /// <summary>
        /// As consts these values are compiled into callers, so changing one changes the markup
        /// names and needs those callers rebuilt.
        /// </summary>
        public const string PortableViewConfigurationItem = "PortableViewConfigurationItem";
        public const string PortableViewConfigurationItems = "PortableViewConfigurationItems";
        public const string Key = "Key";
        public const string PortableViewName = "PortableViewName";
        public const string PortableViewLabel = "PortableViewLabel";
        public const string DefaultTemplateName = "DefaultTemplateName";
        public const string Disabled = "Disabled";
        public const string LogoOptionName = "LogoOptionName";
        public const string FromPartitionId = "FromPartitionId";
        public const string PortableView = "PortableView";
    }
}
