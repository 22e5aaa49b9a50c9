/*
 * Data contract linking an account to one domain, with its active flag there and its DomainUserId
 * in that domain.
 */
using System.Runtime.Serialization;

namespace alnevan.galnelio.backend.account
{
    [DataContract]
    public class AccountDomainData
    {
        [DataMember]
        public long AccountId { get; set; }

        [DataMember]
        public long DomainId { get; set; }

        [DataMember]
        public bool IsActive { get; set; }

        [DataMember]
        public long DomainUserId { get; set; }
    }
}
