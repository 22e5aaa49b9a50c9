using System.Collections.Generic;
using System.Runtime.Serialization;

namespace alnevan.galnelio.configuration
{
    /// <summary>
    /// Only members marked DataMember are serialized by the DataContract serializer; new properties
    /// need the attribute to travel.
    /// </summary>
    [DataContract]
    public class ClusterConfiguration
    {
        /// <summary>
        /// A list of all available clusters configured within the KDF backend
        /// </summary>
        [DataMember]
        public List<ClusterInfo> AllClusters { get; set; }

        /// <summary>
        /// The Cluster assigned to this client session.  Null if the session has not
        /// yet been assigned to a cluster (e.g., we're still on the Login page) or clusters
        /// are not set up in the KDF backend.
        /// </summary>
        [DataMember]
        public ClusterInfo AssignedCluster { get; set; }

        /// <summary>
        /// The Node within the cluster that this client session is assigned to.  Null
        /// if the session has not yet been assigned to a cluster (e.g., we're still on the 
        /// Login page) or clusters are not set up in the KDF backend.
        /// </summary>
        [DataMember]
        public NodeInfo AssignedNode { get; set; }

        public ClusterConfiguration()
        {
            // AllClusters starts as an empty list so callers can enumerate it without a null
            // check; AssignedCluster and AssignedNode stay null until assigned.
            this.AllClusters = new List<ClusterInfo>();
        }
    }
}
