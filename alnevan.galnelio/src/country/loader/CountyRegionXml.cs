namespace alnevan.galnelio.country.loader
{
    /// <summary>
    /// CountryCode and StateProvinceCode repeat the text in StateProvinceXml, and CountyRegionCode
    /// is added.
    /// </summary>
    public static class CountyRegionXml
    {
        public const string CountryCode = "CountryCode";
        public const string CountyRegionCode = "CountyRegionCode";
        public const string StateProvinceCode = "StateProvinceCode";
        public const string Label = "Label";
    }
}
