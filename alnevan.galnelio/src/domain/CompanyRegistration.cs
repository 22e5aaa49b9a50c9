using System.Runtime.Serialization;
using alnevan.galnelio.address;

namespace alnevan.galnelio.domain
{
    /// <summary>
    /// The company a user registers with; it starts with an empty primary address.
    /// </summary>
    [DataContract]
    public class CompanyRegistration
    {
        public CompanyRegistration()
        {
            PrimaryAddress = new Address();
        }

        [DataMember]
        public long Id { get; set; }

        [DataMember]
        public string DomainKey { get; set; }

        [DataMember]
        public string CommunityKey { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string CurrencyCode { get; set; }

        [DataMember]
        public Address PrimaryAddress { get; set; }
    }
}
