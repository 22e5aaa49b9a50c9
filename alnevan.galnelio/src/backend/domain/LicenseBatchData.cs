/*
 * One purchase of licenses for a product by a domain, with its count, validity window and the
 * individual LicenseData records it contains. The constructor starts Licenses as an empty list.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace alnevan.galnelio.backend.domain
{
    [DataContract]
    public class LicenseBatchData
    {
        [DataMember]
        public long Id { get; set; }

        [DataMember]
        public long PurchasedByDomainId { get; set; }

        [DataMember]
        public string ProductName { get; set; }

        [DataMember]
        public string ProductLabel { get; set; }

        /// <summary>
        /// LicenseCount is stored apart from Licenses, and nothing here keeps the two in step.
        /// </summary>
        [DataMember]
        public long LicenseCount { get; set; }

        [DataMember]
        public DateTime CreatedDate { get; set; }

        [DataMember]
        public DateTime BeginDate { get; set; }

        [DataMember]
        public DateTime EndDate { get; set; }

        [DataMember]
        public List<LicenseData> Licenses { get; set; }

        public LicenseBatchData()
        {
            Licenses = new List<LicenseData>();
        }
    }
}
