/*
 * Holds the names used in the markup for a portable view template configuration item, with a
 * singular and plural pair for one item and its list.
 */
namespace alnevan.galnelio.portableview.loader
{
    /// <summary>
    /// Element and attribute names of the portable view template configuration item markup.
    /// </summary>
    public static class PortableViewTemplateConfigurationItemXml
    {
        /// <summary>
        /// As consts these values are compiled into callers, which must be rebuilt after a change.
        /// </summary>
        public const string PortableViewTemplateConfigurationItem = "PortableViewTemplateConfigurationItem";
        public const string PortableViewTemplateConfigurationItems = "PortableViewTemplateConfigurationItems";
        public const string Key = "Key";
        public const string PortableViewName = "PortableViewName";
        public const string PortableViewLabel = "PortableViewLabel";
        public const string TemplateName = "TemplateName";
        public const string FromPartitionId = "FromPartitionId";
        public const string Selected = "Selected";
    }
}
