/*
 * Maps Country objects to and from XML elements named Country under a Countries root. Only
 * CountryCode and Label are mapped through the LoaderBase hooks, so ResourceKey is neither read
 * nor written.
 */
namespace alnevan.galnelio.country.loader
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using alnevan.galnelio.loader;
    using alnevan.galnelio.utility;
    using alnevan.galnelio.location;

    public class CountryLoader : LoaderBase<Country>
    {
        public CountryLoader() : base("Country", "Countries") { }

        protected override void createFromXml(XElement countryXml, Country country)
        {
            country.CountryCode = countryXml.GetString("CountryCode");
            country.Label = countryXml.GetString("Label");
        }

        protected override void createXml(Country country, XElement countryXml)
        {
            countryXml.SetValue("CountryCode", country.CountryCode);
            countryXml.SetValue("Label", country.Label);
        }

        /// <summary>
        /// Builds the whole list at once by passing each direct Country child to the base
        /// CreateFromXml. It has the same parameters and is non-virtual, so it hides the lazy base
        /// overload only when called through a CountryLoader reference.
        /// </summary>
        public List<Country> CreateListFromXml(XElement countriesXml)
        {
            return countriesXml.Elements("Country").Select(CreateFromXml).ToList();
        }

        public XElement CreateXmlFromList(List<Country> countries)
        {
            var xml = new XElement("Countries");
            foreach (var country in countries)
            {
                xml.Add(CreateXml(country));
            }

            return xml;
        }
    }
}
