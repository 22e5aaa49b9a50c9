namespace alnevan.galnelio.portableview.loader
{
    /// <summary>
    /// Element and attribute names of the portable view culture token markup.
    /// </summary>
    public static class PortableViewCultureTokenXml
    {
        public const string PortableViewCultureToken = "PortableViewCultureToken";
        public const string PortableViewCultureTokens = "PortableViewCultureTokens";
        public const string AppName = "AppName";
        public const string PortableViewName = "PortableViewName";
        public const string LocalizedValue = "LocalizedValue";
        public const string CultureToken = "CultureToken";
        public const string CultureCode = "CultureCode";
    }
}
