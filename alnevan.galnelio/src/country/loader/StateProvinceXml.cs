namespace alnevan.galnelio.country.loader
{
    /// <summary>
    /// State or province names, with CountryCode and Label matching the text in CountryXml.
    /// </summary>
    public static class StateProvinceXml
    {
        public const string CountryCode = "CountryCode";
        public const string StateProvinceCode = "StateProvinceCode";
        public const string Label = "Label";
    }
}
