/*
 * Identifies a country by CountryCode alone: Equals and GetHashCode ignore Label and ResourceKey,
 * so sets and dictionaries match on the code. A null code hashes like an empty one.
 */
namespace alnevan.galnelio.location
{
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    public class Country
    {
        [DataMember]
        public string CountryCode { get; set; }
        [DataMember]
        public string Label { get; set; }

        [DataMember]
        public string ResourceKey { get; set; }

        public override bool Equals(Object obj)
        {
            if (!(obj is Country))
            {
                return false;
            }
            var obj1 = (Country)obj;
            return this?.CountryCode == obj1?.CountryCode;
        }

        public override int GetHashCode()
        {
            return (CountryCode ?? string.Empty).GetHashCode();
        } 

    }
}
