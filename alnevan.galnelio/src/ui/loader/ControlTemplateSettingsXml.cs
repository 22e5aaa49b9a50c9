/*
 * Holds name constants for control template settings: the block, Template, Parameters and
 * InlineChildren.
 */
namespace alnevan.galnelio.ui.loader
{
    public static class ControlTemplateSettingsXml
    {
        public const string TemplateSettings = "TemplateSettings";
        public const string Template = "Template";
        public const string Parameters = "Parameters";
        public const string InlineChildren = "InlineChildren";
    }
}
