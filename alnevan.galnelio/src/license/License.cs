/*
 * Holds one license record for data-contract serialization: its batch, product name, license
 * number and BeginDate to EndDate window. Its assignment state is kept as IsAssigned and
 * LicenseAssignmentType, beside three assigned-target ids and an AssignmentToken. The class has no
 * logic; every member is a plain get/set property.
 */
namespace alnevan.galnelio.license
{
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    public class License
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
        public LicenseAssignmentType LicenseAssignmentType { get; set; }

        [DataMember]
        public long AssignedDomainId { get; set; }

        [DataMember]
        public long AssignedDomainUserId { get; set; }

        [DataMember]
        public long AssignedAccountId { get; set; }

        [DataMember]
        public string AssignmentToken { get; set; }
    }

}
