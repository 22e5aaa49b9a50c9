namespace alnevan.galnelio.portableview.loader
{
    /// <summary>
    /// Element and attribute names of the portable view configuration markup.
    /// </summary>
    public static class PortableViewConfigurationXml
    {
        public const string PortableViewConfiguration = "PortableViewConfiguration";
        public const string PortableViewConfigurations = "PortableViewConfigurations";
        public const string Key = "Key";
        public const string AppName = "AppName";
        public const string PartitionId = "PartitionId";
        public const string PortableViewConfigurationItems = "PortableViewConfigurationItems";
    }
}
