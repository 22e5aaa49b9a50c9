/*
 * Serializable publisher profile holding identity fields, a key, a description, general and
 * technical contact email and phone, and a postal address.
 */
using System.Runtime.Serialization;

namespace alnevan.galnelio.store.publisher
{
    [DataContract]
    public class Publisher
    {
        [DataMember]
        public long Id { get; set; }
        [DataMember]
        public string Name { get; set; }
        /// <summary>
        /// Product carries PublisherKey and PublisherLabel alongside these Key and Label fields.
        /// </summary>
        [DataMember]
        public string Label { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public string Key { get; set; }
        [DataMember]
        public string ContactEmail { get; set; }
        [DataMember]
        public string ContactPhone { get; set; }
        [DataMember]
        public string ContactTechnicalEmail { get; set; }
        [DataMember]
        public string ContactTechnicalPhone { get; set; }
        [DataMember]
        public string AddressStreet1 { get; set; }
        [DataMember]
        public string AddressStreet2 { get; set; }
        [DataMember]
        public string AddressCity { get; set; }
        [DataMember]
        public string AddressStateProvince { get; set; }
        [DataMember]
        public string AddressPostalCode { get; set; }
        /// <summary>
        /// The address keeps a country code and a country name as separate strings, and nothing
        /// here keeps the two in agreement.
        /// </summary>
        [DataMember]
        public string AddressCountryCode { get; set; }
        [DataMember]
        public string AddressCountry { get; set; }
    }
}
