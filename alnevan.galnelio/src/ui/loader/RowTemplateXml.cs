/*
 * Holds name constants for row templates, each with a name, an IsEditable setting and its
 * controls.
 */
namespace alnevan.galnelio.ui.loader
{
    public static class RowTemplateXml
    {
        public const string RowTemplate = "RowTemplate";
        public const string RowTemplates = "RowTemplates";
        public const string Name = "Name";
        public const string IsEditable = "IsEditable";
        public const string Controls = "Controls";
    }
}
