using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace alnevan.galnelio.scheduling
{
    /// <summary>
    /// A representation of a shard, including domains assigned to be processed.
    /// </summary>
    [DataContract]
    public class CurrentShard
    {
        /// <summary>
        /// The shard id.
        /// </summary>
        [DataMember]
        public Int64 ShardId { get; set; }

        /// <summary>
        /// A collection of items assigned to the shard for processing.
        /// </summary>
        [DataMember]
        public List<CurrentItem> Items { get; set; }

        /// <summary>
        /// Initializes an empty instance of the <see cref="CurrentShard"/> class.
        /// </summary>
        public CurrentShard()
        {
            // Starts with an empty list so items can be added and the shard read without a null
            // check. A deserialized instance may still hold whatever the payload gave.
            this.Items = new List<CurrentItem>();
        }
    }
}
