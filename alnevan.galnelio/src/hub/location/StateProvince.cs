/*
 * Represents a state or province within a country. Its country code, state or province code, label
 * and resource key are stored in the underlying property collection. Each setter writes the value
 * and returns this for chaining. Equality and hashing use the country code and the state or
 * province code together, so the label and resource key do not affect identity.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.location
{
    public class StateProvince : Propertied
    {
        public string CountryCode()
        {
            return Properties.String(Names.CountryCode);
        }

        public StateProvince CountryCode(string countryCode)
        {
            Properties.String(Names.CountryCode, countryCode);
            return this;
        }

        public string StateProvinceCode()
        {
            return Properties.String(Names.StateProvinceCode);
        }

        public StateProvince StateProvinceCode(string stateProvinceCode)
        {
            Properties.String(Names.StateProvinceCode, stateProvinceCode);
            return this;
        }

        public string Label()
        {
            return Properties.String(Names.Label);
        }

        public StateProvince Label(string label)
        {
            Properties.String(Names.Label, label);
            return this;
        }

        public string ResourceKey()
        {
            return Properties.String(Names.ResourceKey);
        }

        public StateProvince ResourceKey(string resourceKey)
        {
            Properties.String(Names.ResourceKey, resourceKey);
            return this;
        }

        public StateProvince() : base(Names.StateProvince) { }

        public StateProvince(PropertyCollection properties) : base(properties) { }

        public override bool Equals(object obj)
        {
            if (!(obj is StateProvince))
                return false;

            var state = (StateProvince)obj;

            // Both codes must match by string equality; a missing code matches only another
            // missing code.
            return state != null && (CountryCode() == state.CountryCode() && StateProvinceCode() == state.StateProvinceCode());
        }

        public override int GetHashCode()
        {
            // Product of the two code hashes. A missing code is treated as the empty string so the
            // hash never throws; for example, codes A and B hash as hash("A") times hash("B").
            return  (CountryCode() ?? string.Empty).GetHashCode() * (StateProvinceCode() ?? string.Empty).GetHashCode();
        }

        #region ProtocolProperties
        private static class Names
        {
            public const string StateProvince = "StateProvince";

            public const string CountryCode = "CountryCode";
            public const string StateProvinceCode = "StateProvinceCode";
            public const string Label = "Label";
            public const string ResourceKey = "ResourceKey";
        }
        #endregion

    }
}
