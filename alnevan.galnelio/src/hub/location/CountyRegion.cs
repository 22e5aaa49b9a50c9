/*
 * Represents a county or region inside a state or province. It stores country, state or province,
 * and county or region codes, plus a label and a resource key, in the underlying property
 * collection. Each setter writes its value into Properties and returns this for chaining. Equality
 * and hashing use the three codes together and ignore the label and resource key.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.location
{
    public class CountyRegion : Propertied
    {
        public string CountryCode()
        {
            return Properties.String(Names.CountryCode);
        }

        public CountyRegion CountryCode(string countryCode)
        {
            Properties.String(Names.CountryCode, countryCode);
            return this;
        }

        public string StateProvinceCode()
        {
            return Properties.String(Names.StateProvinceCode);
        }

        public CountyRegion StateProvinceCode(string stateProvinceCode)
        {
            Properties.String(Names.StateProvinceCode, stateProvinceCode);
            return this;
        }

        public string Label()
        {
            return Properties.String(Names.Label);
        }

        public CountyRegion Label(string label)
        {
            Properties.String(Names.Label, label);
            return this;
        }

        public string CountyRegionCode()
        {
            return Properties.String(Names.CountyRegionCode);
        }

        public CountyRegion CountyRegionCode(string countyRegionCode)
        {
            Properties.String(Names.CountyRegionCode, countyRegionCode);
            return this;
        }

        public string ResourceKey()
        {
            return Properties.String(Names.ResourceKey);
        }

        public CountyRegion ResourceKey(string resourceKey)
        {
            Properties.String(Names.ResourceKey, resourceKey);
            return this;
        }

        public CountyRegion() : base(Names.CountyRegion) { }

        public CountyRegion(PropertyCollection properties) : base(properties) { }

        public override bool Equals(object obj)
        {
            if (!(obj is CountyRegion))
                return false;

            var county = (CountyRegion)obj;

            // Equal only when all three codes match by string comparison. For example, two records
            // with codes A, B and C are equal even if their labels differ, while A, B and D are
            // not.
            return county != null && (CountryCode() == county.CountryCode() &&
                                      StateProvinceCode() == county.StateProvinceCode() &&
                                      CountyRegionCode() == county.CountyRegionCode());
        }

        public override int GetHashCode()
        {
            // Multiplies the three code hashes, with a missing code hashing as the empty string.
            // Multiplication ignores order, so codes A, B, C and C, B, A hash alike, while Equals
            // still tells them apart.
            return  (CountryCode() ?? string.Empty).GetHashCode() *
                    (StateProvinceCode() ?? string.Empty).GetHashCode()  *
                    (CountyRegionCode() ?? string.Empty).GetHashCode();
        }

        #region ProtocolProperties
        /// <summary>
        /// Keys under which each value is stored; these strings form the stored format.
        /// </summary>
        private static class Names
        {
            public const string CountyRegion = "CountyRegion";

            public const string CountryCode = "CountryCode";
            public const string StateProvinceCode = "StateProvinceCode";
            public const string Label = "Label";
            public const string CountyRegionCode = "CountyRegionCode";
            public const string ResourceKey = "ResourceKey";
        }
        #endregion

    }
}
