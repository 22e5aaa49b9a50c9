/*
 * A serializable list of queue items. GetQueueLog wraps GetQueueItem records, which its
 * constructor starts empty. Compared with GetQueueHistoryItem, each item adds ProcessAfterTime and
 * ClientStatus but has no result, error, end time, timing totals or resource counters.
 */
using System;
using System.Collections.Generic;

using System.Runtime.Serialization;

namespace alnevan.galnelio.backend.operation
{
    [DataContract]
    public class GetQueueLog
    {
        [DataMember]
        public List<GetQueueItem> Items {get; set;}

        public GetQueueLog()
        {
            Items = new List<GetQueueItem>();
        }
    }

    [DataContract]
    public class GetQueueItem
    {
        [DataMember]
        public long Id { get; set; }

        [DataMember]
        public long Parent_Queue_Id { get; set; }

        [DataMember]
        public string Type { get; set; }

        [DataMember]
        public string Status { get; set; }

        [DataMember]
        public long QueuePriority { get; set; }

        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public DateTime StatusDateTime { get; set; }

        [DataMember]
        public DateTime ReceivedDateTime { get; set; }

        [DataMember]
        public DateTime StartDateTime { get; set; }

        /// <summary>
        /// ProcessAfterTime is a non-nullable DateTime, so an item whose value was never set
        /// carries DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime ProcessAfterTime { get; set; }

        [DataMember]
        public string ProcessingServer { get; set; }

        [DataMember]
        public int ProcessId { get; set; }

        [DataMember]
        public int TimeZoneId { get; set; }

        [DataMember]
        public long AccountId { get; set; }

        [DataMember]
        public string AccountUserName { get; set; }

        [DataMember]
        public long SourceDomainId { get; set; }

        [DataMember]
        public long DomainUserId { get; set; }

        /// <summary>
        /// OriginalQueueId and Parent_Queue_Id are distinct fields, so an unset one reads as 0.
        /// </summary>
        [DataMember]
        public long OriginalQueueId { get; set; }

        [DataMember]
        public long TargetDomainId { get; set; }

        /// <summary>
        /// ItemKey and ConcurrencyKey are plain strings, and no uniqueness or format is enforced
        /// here.
        /// </summary>
        [DataMember]
        public string ItemKey { get; set; }

        [DataMember]
        public string ConcurrencyKey { get; set; }

        [DataMember]
        public long DeadlockRetryCount { get; set; }

        [DataMember]
        public long ExceptionRetryCount { get; set; }

        [DataMember]
        public string ClientId { get; set; }

        [DataMember]
        public string ClientStatus { get; set; }
    }
}
