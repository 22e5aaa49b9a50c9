namespace alnevan.galnelio.portableview.loader
{
    /// <summary>
    /// Element and attribute names of the portable view template configuration markup.
    /// </summary>
    public static class PortableViewTemplateConfigurationXml
    {
        public const string PortableViewTemplateConfiguration = "PortableViewTemplateConfiguration";
        public const string PortableViewTemplateConfigurations = "PortableViewTemplateConfigurations";
        public const string Key = "Key";
        public const string AppName = "AppName";
        public const string PartitionId = "PartitionId";
        public const string PortableViewTemplateConfigurationItems = "PortableViewTemplateConfigurationItems";
    }
}
