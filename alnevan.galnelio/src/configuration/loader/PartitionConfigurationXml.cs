namespace alnevan.galnelio.configuration.loader
{
    /// <summary>
    /// Element names for partition configuration. Nested weather and box elements reuse the names
    /// from GalnelioXmlConstants.
    /// </summary>
    public static class PartitionConfigurationXml
    {
        public const string PartitionConfiguration = "PartitionConfiguration";
        public const string PartitionConfigurations = "PartitionConfigurations";

        public const string WeatherConfiguration = "WeatherConfiguration";
        public const string BoxConfiguration = "BoxConfiguration";
    }
}
