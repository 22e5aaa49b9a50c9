/*
 * Serializable company record holding its accounting identity, name, active flag, renewal and
 * notification dates, and contacts.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace alnevan.galnelio.store.company
{
    [DataContract]
    public class Company
    {
        /// <summary>
        /// Contacts starts as an empty list. DataContractSerializer skips constructors, so a
        /// deserialized company whose data lacks Contacts has null there.
        /// </summary>
        public Company()
        {
            Contacts = new List<contact.Contact>();

        }

        [DataMember]
        public long Id { get; set; }
        [DataMember]
        public long DomainId { get; set; }
        [DataMember]
        public String AccountingIdentifier { get; set; }
        [DataMember]
        public String AccountingLabel { get; set; }
        [DataMember]
        public String Name { get; set; }
        [DataMember]
        public bool IsActive { get; set; }
        /// <summary>
        /// These nullable dates stay null until a value is assigned, so readers must check HasValue
        /// before using one.
        /// </summary>
        [DataMember]
        public DateTime? RenewalDate { get; set; }
        [DataMember]
        public DateTime? RenewalNoticeBeginDate { get; set; }
        [DataMember]
        public DateTime? NotificationSentDate180 { get; set; }
        [DataMember]
        public DateTime? NotificationSentDate90 { get; set; }
        [DataMember]
        public DateTime? NotificationSentDate60 { get; set; }
        [DataMember]
        public List<contact.Contact> Contacts { get; set; }
    }
}
