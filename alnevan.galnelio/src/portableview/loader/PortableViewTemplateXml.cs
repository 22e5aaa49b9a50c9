/*
 * Names the markup used by PortableViewTemplateLoader: the first two go to its base loader as item
 * and list element names, Key and TemplateData name nested elements, and the rest name plain
 * values.
 */
namespace alnevan.galnelio.portableview.loader
{
    /// <summary>
    /// Element and attribute names of the portable view template markup.
    /// </summary>
    public static class PortableViewTemplateXml
    {
        public const string PortableViewTemplate = "PortableViewTemplate";
        public const string PortableViewTemplates = "PortableViewTemplates";
        public const string Key = "Key";
        public const string Label = "Label";
        public const string TemplateType = "TemplateType";
        public const string TemplateData = "TemplateData";
        public const string PortableViewName = "PortableViewName";
        public const string PortableViewLabel = "PortableViewLabel";
        public const string AppName = "AppName";
    }
}
