using System.Runtime.Serialization;

namespace alnevan.galnelio.store.contact
{
    [DataContract]
    public class Contact
    {
        public long Id { get; set; }
        public long CompanyId { get; set; }
        public long DomainUserId { get; set; }
        public string AccountingIdentifier { get; set; }
        public string Name { get; set; }
    }
}
