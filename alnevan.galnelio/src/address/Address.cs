namespace alnevan.galnelio.address
{
    /// <summary>
    /// A postal address.
    /// </summary>
    public class Address
    {
        /// <summary>
        /// Every field is free text. Full is not derived from the other parts, so it can disagree
        /// with them.
        /// </summary>
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
        public string CountryCode { get; set; }
        public string CountyRegion { get; set; }
        public string CountyRegionCode { get; set; }
        public string Full { get; set; }
        public string PostalCode { get; set; }
        public string StateProvince { get; set; }
        public string StateProvinceCode { get; set; }

        public Address()
        {
        }

        /// <summary>
        /// Copy constructor; a null source gives an empty address.
        /// </summary>
        public Address(Address address)
        {
            if (address == null)
                return;

            Address1 = address.Address1;
            Address2 = address.Address2;
            City = address.City;
            Country = address.Country;
            CountryCode = address.CountryCode;
            CountyRegion = address.CountyRegion;
            CountyRegionCode = address.CountyRegionCode;
            Full = address.Full;
            PostalCode = address.PostalCode;
            StateProvince = address.StateProvince;
            StateProvinceCode = address.StateProvinceCode;
        }

        /// <summary>
        /// True when every field matches.
        /// </summary>
        public bool IsEqualTo(Address compareAddress)
        {
            // String == compares values, so two nulls match and null never matches an empty
            // string. A null compareAddress gives false. A field added to Address needs a line
            // here too.
            return
                (
                    (compareAddress != null)
                    && (Address1 == compareAddress.Address1)
                    && (Address2 == compareAddress.Address2)
                    && (City == compareAddress.City)
                    && (Country == compareAddress.Country)
                    && (CountryCode == compareAddress.CountryCode)
                    && (CountyRegion == compareAddress.CountyRegion)
                    && (CountyRegionCode == compareAddress.CountyRegionCode)
                    && (Full == compareAddress.Full)
                    && (PostalCode == compareAddress.PostalCode)
                    && (StateProvince == compareAddress.StateProvince)
                    && (StateProvinceCode == compareAddress.StateProvinceCode)
                );
        }
    }
}
