/*
 * Holds name constants for control templates. ControlTemplate has the same text as
 * ControlType.ControlTemplate.
 */
namespace alnevan.galnelio.ui.loader
{
    public static class ControlTemplateXml
    {
        public const string ControlTemplate = "ControlTemplate";
        public const string ControlTemplates = "ControlTemplates";
        public const string Control = "Control";
        public const string DefaultParameters = "DefaultParameters";
    }
}
