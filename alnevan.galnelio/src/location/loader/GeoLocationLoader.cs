/*
 * Maps GeoLocation objects to and from GeoLocation elements under a GeoLocations root. Latitude,
 * Longitude and Type stay as the strings that GetString returns and SetValue takes, with no
 * numeric parsing.
 */
namespace alnevan.galnelio.location.loader
{
    using alnevan.galnelio.loader;
    using alnevan.galnelio.utility;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;

    public class GeoLocationLoader : LoaderBase<GeoLocation>
    {
        public GeoLocationLoader() : base("GeoLocation", "GeoLocations") { }

        protected override void createFromXml(XElement geoLocationXml, GeoLocation geoLocation)
        {
            geoLocation.Latitude = geoLocationXml.GetString("Latitude");
            geoLocation.Longitude = geoLocationXml.GetString("Longitude");
            geoLocation.Type = geoLocationXml.GetString("Type");
        }

        protected override void createXml(GeoLocation geoLocation, XElement geoLocationXml)
        {
            geoLocationXml.SetValue("Latitude", geoLocation.Latitude);
            geoLocationXml.SetValue("Longitude", geoLocation.Longitude);
            geoLocationXml.SetValue("Type", geoLocation.Type);
        }

        /// <summary>
        /// Converts eagerly into a List, which is empty when the element has no direct GeoLocation
        /// children.
        /// </summary>
        public List<GeoLocation> CreateListFromXml(XElement geoLocationsXml)
        {
            return geoLocationsXml.Elements("GeoLocation").Select(CreateFromXml).ToList();
        }

        /// <summary>
        /// Keeps the input order. A null list throws on enumeration, while an empty one yields an
        /// empty GeoLocations element.
        /// </summary>
        public XElement CreateXmlFromList(List<GeoLocation> geoLocations)
        {
            var groupXml = new XElement("GeoLocations");

            foreach (var geoLocation in geoLocations)
            {
                groupXml.Add(CreateXml(geoLocation));
            }

            return groupXml;
        }
    }
}
