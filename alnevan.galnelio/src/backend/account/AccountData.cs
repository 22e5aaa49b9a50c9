/*
 * Data contract for an account: its ids, active and locked flags, label, username, creation and
 * activation times, and its per-domain memberships. Only members marked DataMember are serialized.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace alnevan.galnelio.backend.account
{
    [DataContract]
    public class AccountData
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
        /// DataContractSerializer does not run this constructor when it deserializes.
        /// AccountDomains is therefore null after deserialization unless the data includes it.
        /// </summary>
        public AccountData()
        {
            AccountDomains = new List<AccountDomainData>();
        }
    }
}
