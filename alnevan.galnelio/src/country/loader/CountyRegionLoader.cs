/*
 * Maps CountyRegion objects to and from CountyRegion elements under a CountiesRegions root. The
 * base CreateFromXml creates the instance and then calls createFromXml. The base CreateXml names
 * the element and then calls createXml, so these two hooks hold the whole field mapping.
 */
namespace alnevan.galnelio.country.loader
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using alnevan.galnelio.loader;
    using alnevan.galnelio.location;
    using alnevan.galnelio.utility;

    public class CountyRegionLoader : LoaderBase<CountyRegion>
    {
        public CountyRegionLoader() : base("CountyRegion", "CountiesRegions") { }

        /// <summary>
        /// Copies the three codes that CountyRegion.Equals compares, plus Label; ResourceKey keeps
        /// its default on the new object.
        /// </summary>
        protected override void createFromXml(XElement countyRegionXml, CountyRegion countyRegion)
        {
            countyRegion.CountryCode = countyRegionXml.GetString("CountryCode");
            countyRegion.StateProvinceCode = countyRegionXml.GetString("StateProvinceCode");
            countyRegion.CountyRegionCode = countyRegionXml.GetString("CountyRegionCode");
            countyRegion.Label = countyRegionXml.GetString("Label");
        }

        protected override void createXml(CountyRegion countyRegion, XElement countyRegionXml)
        {
            countyRegionXml.SetValue("CountryCode", countyRegion.CountryCode);
            countyRegionXml.SetValue("StateProvinceCode", countyRegion.StateProvinceCode);
            countyRegionXml.SetValue("CountyRegionCode", countyRegion.CountyRegionCode);
            countyRegionXml.SetValue("Label", countyRegion.Label);
        }

        public List<CountyRegion> CreateListFromXml(XElement countiesRegionsXml)
        {
            return countiesRegionsXml.Elements("CountyRegion").Select(CreateFromXml).ToList();
        }

        /// <summary>
        /// Adds one element per region in list order, so an empty list gives an empty
        /// CountiesRegions element. The result has the same shape that the base
        /// CreateListXml(items) returns.
        /// </summary>
        public XElement CreateXmlFromList(List<CountyRegion> countiesRegions)
        {
            var xml = new XElement("CountiesRegions");

            foreach (var countyRegion in countiesRegions)
            {
                xml.Add(CreateXml(countyRegion));
            }

            return xml;
        }
    }
}
