using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace alnevan.galnelio.store.company
{
    /// <summary>
    /// Only the class carries [DataContract] and no member has [DataMember], so a
    /// DataContractSerializer writes none of these properties.
    /// </summary>
    [DataContract]
    public class Company
    {
        public Company()
        {
            // Starts with an empty list so callers can add contacts without a null check.
            Contacts = new List<contact.Contact>();

        }

        public long Id { get; set; }
        public long DomainId { get; set; }
        public String AccountingIdentifier { get; set; }
        public String AccountingLabel { get; set; }
        public String Name { get; set; }
        public bool IsActive { get; set; }
        public DateTime? RenewalDate { get; set; }
        public DateTime? RenewalNoticeBeginDate { get; set; }
        public DateTime? NotificationSentDate180 { get; set; }
        public DateTime? NotificationSentDate90 { get; set; }
        public DateTime? NotificationSentDate60 { get; set; }
        public List<contact.Contact> Contacts { get; set; }
    }
}
