/*
 * One license inside a batch, linked back through LicenseBatchId, with its own validity window and
 * whether and to whom it is assigned: a domain, a domain user or an account, plus a label and a
 * token. The assignment Ids are plain longs, so an unset one reads as 0 rather than null.
 */
using System;
using System.Runtime.Serialization;

namespace alnevan.galnelio.backend.domain
{
    [DataContract]
    public class LicenseData
    {
        [DataMember]
        public long Id { get; set; }

        [DataMember]
        public long LicenseBatchId { get; set; }

        [DataMember]
        public string ProductName { get; set; }

        [DataMember]
        public long LicenseNumber { get; set; }

        [DataMember]
        public DateTime BeginDate { get; set; }

        [DataMember]
        public DateTime EndDate { get; set; }

        [DataMember]
        public bool IsAssigned { get; set; }

        [DataMember]
        public long LicenseAssignmentType { get; set; }

        [DataMember]
        public long AssignedDomainId { get; set; }

        [DataMember]
        public long AssignedDomainUserId { get; set; }

        [DataMember]
        public long AssignedAccountId { get; set; }

        [DataMember]
        public string AssignedDomainUserLabel { get; set; }

        [DataMember]
        public string AssignmentToken { get; set; }
    }
}
