/*
 * Keys a county or region by three codes. Equals needs all three to match ordinally and ignores
 * Label and ResourceKey.
 */
namespace alnevan.galnelio.location
{
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    public class CountyRegion
    {
        [DataMember]
        public string CountryCode { get; set; }

        [DataMember]
        public string StateProvinceCode { get; set; }

        [DataMember]
        public string CountyRegionCode { get; set; }

        [DataMember]
        public string Label { get; set; }

        [DataMember]
        public string ResourceKey { get; set; }

        public override bool Equals(Object obj)
        {
            if (!(obj is CountyRegion))
            {
                return false;
            }
            var obj1 = (CountyRegion)obj;
            return this?.CountryCode == obj1?.CountryCode && this?.StateProvinceCode == obj1?.StateProvinceCode
                   && this?.CountyRegionCode == obj1?.CountyRegionCode;
        }

        public override int GetHashCode()
        {
            // Multiplication ignores order, so swapping two codes between fields keeps the hash
            // while Equals returns false. Equal regions still always hash alike, since each factor
            // comes from a compared code, with null counting as empty.
            return (CountryCode ?? string.Empty).GetHashCode()*(StateProvinceCode ?? string.Empty).GetHashCode()*(CountyRegionCode ?? string.Empty).GetHashCode();
        }

    }
}
