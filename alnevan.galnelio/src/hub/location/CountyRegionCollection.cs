/*
 * Holds a list of counties or regions stored under the property name "CountiesRegions".
 * createCountyRegion is the factory the base collection uses to rebuild each entry as a
 * CountyRegion from its stored property collection.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.location
{
    public class CountyRegionCollection : PropertiedCollection<CountyRegion>
    {
        public CountyRegionCollection() : base(Names.CountiesRegions, createCountyRegion) { }

        public CountyRegionCollection(PropertyCollection properties) : base(properties, createCountyRegion) { }

        private static CountyRegion createCountyRegion(PropertyCollection properties)
        {
            return new CountyRegion(properties);
        }

        #region ProtocolProperties
        private static class Names
        {
            public const string CountiesRegions = "CountiesRegions";
        }
        #endregion

    }
}
