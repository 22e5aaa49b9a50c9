/*
 * Holds the root element name and the value names that
 * PortableViewTemplateSelectorControlSettingsLoader reads and writes, so both directions use the
 * same spelling. Changing any text here changes the XML format, and values stored under the old
 * name would no longer match.
 */
namespace alnevan.galnelio.ui.loader
{
    public class PortableViewTemplateSelectorControlSettingsXml
    {
        public const string PortableViewTemplateSelectorSettings = "PortableViewTemplateSelectorSettings";

        public const string AppName = "AppName";
        public const string PortableViewName = "PortableViewName";
        public const string PortableViewLabel = "PortableViewLabel";
        public const string ShowLabel = "ShowLabel";
        public const string ReadOnly = "ReadOnly";
        public const string HideForSingleTemplate = "HideForSingleTemplate";
    }
}
