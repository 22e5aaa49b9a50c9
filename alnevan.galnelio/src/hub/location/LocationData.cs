/*
 * Gathers countries, states or provinces, and counties or regions into one property tree, keeping
 * each list as a typed collection over a child property collection. Adding an item creates its
 * child collection on first use. Reading an existing tree rebuilds the typed collections in
 * onPropertiesSet. The accessors return the typed collections directly, so each is null until an
 * item is added or a matching child is read.
 */
using System.Collections.Generic;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.location
{
    public class LocationData : Propertied
    {
        private CountryCollection _countries;
        private StateProvinceCollection _statesProvinces;
        private CountyRegionCollection _countiesRegions;

        public LocationData() : base(Names.LocationData) { }

        public LocationData(PropertyCollection properties) : base(properties) { }

        public IEnumerable<Country> Countries()
        {
            return _countries;
        }
        public LocationData Country(Country country)
        {
            // The child collection is created by Properties.New on the first add, so a list that
            // never receives an item has no child in the tree.
            if (_countries == null)
                _countries = new CountryCollection(Properties.New(Names.Countries));

            _countries.Add(country);
            return this;
        }

        public IEnumerable<StateProvince> StatesProvinces()
        {
            return _statesProvinces;
        }
        public LocationData StateProvince(StateProvince stateProvince)
        {
            if (_statesProvinces == null)
                _statesProvinces = new StateProvinceCollection(Properties.New(Names.StatesProvinces));

            _statesProvinces.Add(stateProvince);
            return this;
        }

        public IEnumerable<CountyRegion> CountiesRegions()
        {
            return _countiesRegions;
        }
        public LocationData CountyRegion(CountyRegion countyRegion)
        {
            if (_countiesRegions == null)
                _countiesRegions = new CountyRegionCollection(Properties.New(Names.CountiesRegions));

            _countiesRegions.Add(countyRegion);
            return this;
        }

        /// <summary>
        /// Rebuilds each cached collection from the stored child with the matching name when that
        /// child is present. A missing child leaves the field unchanged.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            var countries = Properties.Properties(Names.Countries);
            if (countries != null)
                _countries = new CountryCollection(countries);

            var countiesRegions = Properties.Properties(Names.StatesProvinces);
            if (countiesRegions != null)
                _statesProvinces = new StateProvinceCollection(countiesRegions);

            var statesProvinces = Properties.Properties(Names.CountiesRegions);
            if (statesProvinces != null)
                _countiesRegions = new CountyRegionCollection(statesProvinces);
        }

        #region ProtocolProperties
        private static class Names
        {
            public const string Countries = "Countries";
            public const string StatesProvinces = "StatesProvinces";
            public const string CountiesRegions = "CountiesRegions";
            public const string LocationData = "LocationData";
        }
        #endregion
    }
}
