/*
 * Identifies a state or province by CountryCode plus StateProvinceCode; Label and ResourceKey play
 * no part in equality or hashing.
 */
namespace alnevan.galnelio.location
{
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    public class StateProvince
    {
        [DataMember]
        public string CountryCode { get; set; }
        [DataMember]
        public string StateProvinceCode { get; set; }
        [DataMember]
        public string Label { get; set; }

        [DataMember]
        public string ResourceKey { get; set; }
        public override bool Equals(Object obj)
        {
            if (!(obj is StateProvince))
            {
                return false;
            }
            var obj1 = (StateProvince)obj;

            if (obj1 == null) return false;

            return this?.CountryCode == obj1?.CountryCode && this?.StateProvinceCode == obj1?.StateProvinceCode;
        }

        public override int GetHashCode()
        {
            // Multiplies the two code hashes, treating null as empty, so objects equal on both
            // codes always hash alike.
            return (CountryCode ?? string.Empty).GetHashCode()*(StateProvinceCode ?? string.Empty).GetHashCode();
        }

    }
}
