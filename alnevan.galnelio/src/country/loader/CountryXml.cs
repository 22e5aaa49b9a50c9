/*
 * Element names for a country record, CountryCode and Label, each spelled as its identifier.
 */
namespace alnevan.galnelio.country.loader
{
    public static class CountryXml
    {
        public const string CountryCode = "CountryCode";
        public const string Label = "Label";
    }
}
