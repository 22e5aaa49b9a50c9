/*
 * Contracts for listing reports and products. ReportData and ProductData each describe one entry,
 * and ReportListData and ProductListData wrap lists of them so each list serializes as one object
 * with a named collection. Both wrappers start with an empty list.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace alnevan.galnelio.backend.domain
{
    [DataContract]
    public class ReportData
    {
        /// <summary>
        /// Path is a plain string, and nothing here checks its format.
        /// </summary>
        [DataMember]
        public string Path { get; set; }

        [DataMember]
        public string Company { get; set; }

        [DataMember]
        public string Label { get; set; }

        [DataMember]
        public string App { get; set; }
    }

    [DataContract]
    public class ProductData
    {
        [DataMember]
        public long ProductId { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Label { get; set; }

        [DataMember]
        public bool IsActive { get; set; }

        /// <summary>
        /// Version is numeric while ReleaseStatus is free text, so no set of allowed status values
        /// is enforced here.
        /// </summary>
        [DataMember]
        public long Version { get; set; }

        [DataMember]
        public string ReleaseStatus { get; set; }        
    }

    [DataContract]
    public class ReportListData
    {
        [DataMember]
        public List<ReportData> Reports { get; set; }

        public ReportListData()
        {
            Reports = new List<ReportData>();
        }
    }

    [DataContract]
    public class ProductListData
    {
        [DataMember]
        public List<ProductData> Products { get; set; }

        public ProductListData()
        {
            Products = new List<ProductData>();
        }
    }
}
