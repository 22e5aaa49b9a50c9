/*
 * Serializable description of a company matched during registration: its community and domain
 * keys, identifier, label, address parts, URL and time zone, plus password policy counts.
 */
using System.Runtime.Serialization;

namespace alnevan.galnelio.account
{
    [DataContract]
    public class RegistrationCompanyMatch
    {
        [DataMember]
        public string CommunityKey { get; set; }

        [DataMember]
        public string DomainKey { get; set; }

        [DataMember]
        public string DomainCompanyIdentifier { get; set; }

        [DataMember]
        public string Label { get; set; }

        [DataMember]
        public string Country { get; set; }

        [DataMember]
        public string StateProvince { get; set; }

        [DataMember]
        public string PostalCode { get; set; }

        [DataMember]
        public string City { get; set; }

        [DataMember]
        public string Url { get; set; }

        /// <summary>
        /// These five int members hold the minimum password length and the minimum counts of
        /// upper-case, lower-case, numeric and special characters. Nothing here checks their range,
        /// or that the counts fit within the length.
        /// </summary>
        [DataMember]
        public int PwdMinLength { get; set; }

        [DataMember]
        public int PwdMinUpperCaseCount { get; set; }

        [DataMember]
        public int PwdMinLowerCaseCount { get; set; }

        [DataMember]
        public int PwdMinNumCount { get; set; }

        [DataMember]
        public int PwdMinSpecialCount { get; set; }

        [DataMember]
        public string TimeZone { get; set; }
    }
}
