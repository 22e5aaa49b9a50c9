namespace alnevan.galnelio.portableview.loader
{
    /// <summary>
    /// Element and attribute names of the portable view entity settings markup.
    /// </summary>
    public static class PortableViewEntitySettingsXml
    {
        public const string PortableViewEntitySettings = "PortableViewEntitySettings";
        public const string Key = "Key";
        public const string PortableViewName = "PortableViewName";
        public const string TemplateName = "TemplateName";
    }
}
