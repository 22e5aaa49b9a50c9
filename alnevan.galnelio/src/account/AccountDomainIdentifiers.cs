/*
 * Carries a serializable pair of domain identities for one account: a personal domain with its id,
 * key, label and global person Guid, and a company domain with its id, key and label.
 */
using System;
using System.Runtime.Serialization;
using alnevan.galnelio.common;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.account
{
    [DataContract]
    public class AccountDomainIdentifiers
    {
        [DataMember]
        public long PersonalDomainId { get;  set; }

        [DataMember]
        public string PersonalDomainKey { get;  set; }

        [DataMember]
        public string PersonalLabel { get;  set; }
        
        [DataMember]
        public Guid PersonalGlobalPersonId { get;  set; }

        [DataMember]
        public long CompanyDomainId { get;  set; }

        [DataMember]
        public string CompanyDomainKey { get;  set; }

        [DataMember]
        public string CompanyLabel { get;  set; }

    }
}
