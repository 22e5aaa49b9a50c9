/*
 * Wraps a property collection as a country record whose code, label and resource key are read and
 * written through paired accessors. Each setter stores the value into Properties and returns the
 * same instance so calls can be chained. Identity for Equals and GetHashCode rests on the country
 * code alone, so two instances with different labels or resource keys still compare equal.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.location
{
    public class Country : Propertied
    {
        public string CountryCode()
        {
            return Properties.String(Names.CountryCode);
        }

        public Country CountryCode(string countryCode)
        {
            Properties.String(Names.CountryCode, countryCode);
            return this;
        }

        public string Label()
        {
            return Properties.String(Names.Label);
        }

        public Country Label(string label)
        {
            Properties.String(Names.Label, label);
            return this;
        }

        public string ResourceKey()
        {
            return Properties.String(Names.ResourceKey);
        }

        public Country ResourceKey(string resourceKey)
        {
            Properties.String(Names.ResourceKey, resourceKey);
            return this;
        }

        public Country() : base(Names.Country) { }

        public Country(PropertyCollection properties) : base(properties) { }

        public override bool Equals(object obj)
        {
            if (!(obj is Country))
                return false;

            var country = (Country)obj;

            // Compares only the country codes with string equality, so two countries that both
            // lack a code compare equal.
            return CountryCode() == country?.CountryCode();
        }

        public override int GetHashCode()
        {
            // A missing code hashes as the empty string, so the call does not throw when no code
            // is stored.
            return (CountryCode() ?? string.Empty).GetHashCode();
        }

        #region ProtocolProperties
        /// <summary>
        /// Keys under which each value is stored; renaming one changes the stored format.
        /// </summary>
        private static class Names
        {
            public const string Country = "Country";

            public const string CountryCode = "CountryCode";
            public const string Label = "Label";
            public const string ResourceKey = "ResourceKey";
        }
        #endregion
    }
}
