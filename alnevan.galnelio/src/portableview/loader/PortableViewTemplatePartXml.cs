namespace alnevan.galnelio.portableview.loader
{
    /// <summary>
    /// Element and attribute names of the portable view template part markup.
    /// </summary>
    public static class PortableViewTemplatePartXml
    {
        public const string PortableViewTemplatePart = "PortableViewTemplatePart";
        public const string PortableViewTemplateParts = "PortableViewTemplateParts";
        public const string Key = "Key";
        public const string TemplateType = "TemplateType";
        public const string PartType = "PartType";
        public const string PartData = "PartData";
        public const string AppName = "AppName";
    }
}
