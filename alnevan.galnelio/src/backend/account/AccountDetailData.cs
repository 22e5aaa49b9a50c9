/*
 * Data contract with the same members as AccountData: ids, flags, label, username, times and
 * per-domain memberships. Only members marked DataMember are serialized.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace alnevan.galnelio.backend.account
{
    [DataContract]
    public class AccountDetailData
    {
        [DataMember]
        public long Id { get; set; }

        [DataMember]
        public Guid GlobalPersonId { get; set; }

        [DataMember]
        public long DomainId { get; set; }

        [DataMember]
        public bool IsActive { get; set; }

        [DataMember]
        public bool IsLocked { get; set; }

        [DataMember]
        public string Label { get; set; }

        [DataMember]
        public DateTime CreatedDateTime { get; set; }

        [DataMember]
        public DateTime ActivationDateTime { get; set; }



        [DataMember]
        public string Username { get; set; }

        [DataMember]
        public List<AccountDomainData> AccountDomains { get; set; }



        /// <summary>
        /// The empty list exists only for instances built in code. DataContractSerializer skips
        /// this constructor, so AccountDomains stays null unless the data supplies it.
        /// </summary>
        public AccountDetailData()
        {
            AccountDomains = new List<AccountDomainData>();
        }
    }
}
