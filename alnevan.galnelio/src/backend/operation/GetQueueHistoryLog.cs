/*
 * A serializable list of queue history items. GetQueueHistoryLog wraps GetQueueHistoryItem
 * records, which its constructor starts empty. Each item shares most fields with GetQueueItem:
 * type, status, priority, message, server and process, account and domain Ids, keys and retry
 * counts. It lacks ProcessAfterTime and ClientStatus, but adds a result, an error message, an end
 * time, total and in-queue seconds, and resource counters for database work, caches, files and
 * bytes.
 */
using System;
using System.Collections.Generic;

using System.Runtime.Serialization;

namespace alnevan.galnelio.backend.operation
{
    [DataContract]
    public class GetQueueHistoryLog
    {
        [DataMember]
        public List<GetQueueHistoryItem> Items { get; set; }

        public GetQueueHistoryLog()
        {
            Items = new List<GetQueueHistoryItem>();
        }
    }

    [DataContract]
    public class GetQueueHistoryItem
    {
        [DataMember]
        public long Id { get; set; }

        /// <summary>
        /// Parent_Queue_Id and OriginalQueueId are separate longs, so an unset one reads as 0.
        /// </summary>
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
        public string Result { get; set; }

        [DataMember]
        public string ErrorMessage { get; set; }

        [DataMember]
        public DateTime StatusDateTime { get; set; }

        [DataMember]
        public DateTime ReceivedDateTime { get; set; }

        [DataMember]
        public DateTime StartDateTime { get; set; }

        [DataMember]
        public DateTime EndDateTime { get; set; }

        /// <summary>
        /// TotalTimeSec and TimeInQueueSec are stored values and are not computed here from
        /// EndDateTime, StartDateTime or ReceivedDateTime, so whoever fills the item must set them.
        /// </summary>
        [DataMember]
        public long TotalTimeSec { get; set; }

        [DataMember]
        public long TimeInQueueSec { get; set; }

        [DataMember]
        public string ProcessingServer { get; set; }

        [DataMember]
        public int ProcessId { get; set; }

        /// <summary>
        /// TimeZoneId is an integer, and nothing here maps it to a time zone.
        /// </summary>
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

        [DataMember]
        public long OriginalQueueId { get; set; }

        [DataMember]
        public long TargetDomainId { get; set; }

        [DataMember]
        public string ItemKey { get; set; }

        [DataMember]
        public string ConcurrencyKey { get; set; }

        [DataMember]
        public long DeadlockRetryCount { get; set; }

        [DataMember]
        public long ExceptionRetryCount { get; set; }

        /// <summary>
        /// In GetAPIOperation the matching counters are int, apart from the two byte counts, while
        /// here they are all long, so a value copied from here to there needs a narrowing cast. The
        /// synchronized cache hit member is also spelled with a capital H here.
        /// </summary>
        [DataMember]
        public long DatabaseExecutions { get; set; }

        [DataMember]
        public long DatabaseExecutionTime { get; set; }

        [DataMember]
        public long InMemoryCacheHits { get; set; }

        [DataMember]
        public long InMemoryCacheMisses { get; set; }

        [DataMember]
        public long SynchronizedCacheHits { get; set; }

        [DataMember]
        public long SynchronizedCacheMisses { get; set; }

        [DataMember]
        public long FileReads { get; set; }

        [DataMember]
        public long FileWrites { get; set; }

        [DataMember]
        public long BytesRead { get; set; }

        [DataMember]
        public long BytesWritten { get; set; }

        [DataMember]
        public string ClientId { get; set; }
    }
}
