/*
 * Holds name constants for data tag configuration, for tags and their lists, and for their parts
 * such as key, labels, list name, required and visible settings. Key, AppName, Name, Label,
 * IsRequired and IsVisible repeat text found in ControlXml.
 */
namespace alnevan.galnelio.ui.loader
{
    public static class DataTagXml
    {
        public const string DataTagConfiguration = "DataTagConfiguration";
        public const string DataTag = "DataTag";
        public const string DataTags = "DataTags";
        public const string Key = "Key";
        public const string AppName = "AppName";
        public const string Name = "Name";
        public const string Label = "Label";
        public const string ListName = "ListName";
        public const string CultureLabelKey = "CultureLabelKey";
        public const string IsRequired = "IsRequired";
        public const string IsRequiredLocked = "IsRequiredLocked";
        public const string IsVisible = "IsVisible";
        public const string ConfigDisplayLabel = "ConfigDisplayLabel";
    }
}
