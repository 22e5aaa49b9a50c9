/*
 * Holds a list of countries stored under the property name "Countries". createCountry is the
 * factory the base collection uses to turn each stored property collection back into a Country.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.location
{
    public class CountryCollection : PropertiedCollection<Country>
    {
        public CountryCollection() : base(Names.Countries, createCountry) { }

        public CountryCollection(PropertyCollection properties) : base(properties, createCountry) { }

        private static Country createCountry(PropertyCollection properties)
        {
            return new Country(properties);
        }

        #region ProtocolProperties
        private static class Names
        {
            public const string Countries = "Countries";
        }
        #endregion

    }
}
