/*
 * Serializable contact record that ties a name and an accounting identifier to a company and a
 * domain user through numeric ids.
 */
using System.Runtime.Serialization;

namespace alnevan.galnelio.store.contact
{
    [DataContract]
    public class Contact
    {
        [DataMember]
        public long Id { get; set; }
        [DataMember]
        public long CompanyId { get; set; }
        [DataMember]
        public long DomainUserId { get; set; }
        [DataMember]
        public string AccountingIdentifier { get; set; }
        [DataMember]
        public string Name { get; set; }
    }
}
