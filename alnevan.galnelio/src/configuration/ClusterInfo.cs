using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace alnevan.galnelio.configuration
{
    [DataContract]
    public class ClusterInfo
    {
        /// <summary>
        /// Cluster primary key ID
        /// </summary>
        [DataMember]
        public long Id { get; set; }

        /// <summary>
        /// Cluster name as configured in CMS
        /// </summary>
        [DataMember]
        public String Name { get; set; }

        /// <summary>
        /// A list of all of the nodes in the cluster at the time the cluster
        /// was selected for this client session.  
        /// </summary>
        [DataMember]
        public List<NodeInfo> Nodes { get; set; }

        public ClusterInfo()
        {
            // Nodes starts empty rather than null, so a cluster with no nodes enumerates as zero
            // items.
            this.Nodes = new List<NodeInfo>();
        }
    }
}
