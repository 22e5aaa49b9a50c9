using System;
using System.Runtime.Serialization;

namespace alnevan.galnelio.scheduling
{
    /// <summary>
    /// A representation of a scheduled item that is currently being processed.
    /// </summary>
    [DataContract]
    public class CurrentItem
    {
        /// <summary>
        /// The domain id of the current scheduled item.
        /// </summary>
        [DataMember]
        public Int64 DomainId { get; set; }

        /// <summary>
        /// The domain key of the current scheduled item.
        /// </summary>
        [DataMember]
        public string DomainKey { get; set; }

        /// <summary>
        /// The scheduling account id of the current scheduled item.
        /// </summary>
        [DataMember]
        public Int64 SchedulingAccountId { get; set; }

        /// <summary>
        /// The scheduling account name of the current scheduled item.
        /// </summary>
        [DataMember]
        public string SchedulingAccountName { get; set; }

        /// <summary>
        /// The next run of the current scheduled item.
        /// </summary>
        [DataMember]
        public DateTime NextRun { get; set; }


        /// <summary>
        /// The expiration of the current scheduled item.
        /// </summary>
        [DataMember]
        public DateTime Expiration { get; set; }


        /// <summary>
        /// A boolean indicating whether or not the current shceduled item is still being processed.
        /// </summary>
        [DataMember]
        public Boolean IsProcessing { get; set; }


        /// <summary>
        /// The queue id of the current scheduled item. (Is 0 if already finished processing)
        /// </summary>
        [DataMember]
        public Int64 ProcessingQueueId { get; set; }

        /// <summary>
        /// The completed runs of the current scheduled item.
        /// </summary>
        [DataMember]
        public Int64 CompletedRuns { get; set; }
    }
}
