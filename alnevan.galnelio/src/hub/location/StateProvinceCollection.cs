/*
 * Holds a list of states or provinces stored under the property name "StatesProvinces".
 * createStateProvince is the factory the base collection uses to rebuild each stored entry as a
 * StateProvince.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.location
{
    public class StateProvinceCollection : PropertiedCollection<StateProvince>
    {
        public StateProvinceCollection() : base(Names.StatesProvinces, createStateProvince) { }

        public StateProvinceCollection(PropertyCollection properties) : base(properties, createStateProvince) { }

        private static StateProvince createStateProvince(PropertyCollection properties)
        {
            return new StateProvince(properties);
        }

        #region ProtocolProperties
        private static class Names
        {
            public const string StatesProvinces = "StatesProvinces";
        }
        #endregion

    }
}
