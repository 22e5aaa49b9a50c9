/*
 * Data contracts for domains. DomainData is the summary row that GetDomains collects, while
 * DomainDetailData adds address fields, a publish flag and the license batches attached to the
 * domain. Each class that holds a list creates it empty in its constructor, so code that builds
 * these objects can add items without a null check.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace alnevan.galnelio.backend.domain
{
    [DataContract]
    public class DomainData
    {
        [DataMember]
        public long Id { get; set; }

        [DataMember]
        public string Key { get; set; }

        [DataMember]
        public string Label { get; set; }

        [DataMember]
        public string AccountingIdentifier { get; set; }

        [DataMember]
        public string AccountingLabel { get; set; }

        [DataMember]
        public bool IsActive { get; set; }

        [DataMember]
        public DateTime? RenewalDate { get; set; }

        [DataMember]
        public DateTime? RenewalNoticeBeginDate { get; set; }
    }

    /// <summary>
    /// DomainDetailData nests LicenseBatchData objects, so serializing one also serializes every
    /// batch and each batch's licenses.
    /// </summary>
    [DataContract]
    public class DomainDetailData
    {
        [DataMember]
        public string Label { get; set; }

        [DataMember]
        public string Key { get; set; }

        [DataMember]
        public long Id { get; set; }

        [DataMember]
        public bool IsActive { get; set; }

        [DataMember]
        public string City { get; set; }

        [DataMember]
        public string Street1 { get; set; }

        [DataMember]
        public string Street2 { get; set; }

        [DataMember]
        public string StateProvince { get; set; }

        [DataMember]
        public string Country { get; set; }

        [DataMember]
        public string AccountingIdentifier { get; set; }

        [DataMember]
        public string AccountingLabel { get; set; }

        [DataMember]
        public DateTime? RenewalDate { get; set; }

        [DataMember]
        public DateTime? RenewalNoticeBeginDate { get; set; }

        [DataMember]
        public List<LicenseBatchData> LicenseBatches { get; set; }

        [DataMember]
        public bool IsPublished { get; set; }

        /// <summary>
        /// DataContractSerializer does not run constructors when it reads an object, so this
        /// empty-list default holds only for instances created in code.
        /// </summary>
        public DomainDetailData()
        {
            LicenseBatches = new List<LicenseBatchData>();
        }
    }

    /// <summary>
    /// Holds only a user name and, unlike its neighbours, has no DataContract or DataMember
    /// attributes.
    /// </summary>
    public class DomainUserData
    {
        public string Username { get; set; }
    }

    /// <summary>
    /// Wrapping the list makes it serialize as one object with a Domains member rather than as a
    /// bare array.
    /// </summary>
    [DataContract]
    public class GetDomains
    {
        [DataMember]
        public List<DomainData> Domains { get; set; }

        public GetDomains()
        {
            Domains = new List<DomainData>();
        }
    }
}
