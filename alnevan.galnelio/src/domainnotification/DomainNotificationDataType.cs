/*
 * Data carriers for notification monitoring: NotificationItem names an entity to watch,
 * NotificationRequest bundles items with a session token and a monitoring duration for Notify and
 * Cancel, and NotificationResult returns a status, a timestamp and per-identifier timestamps.
 */
using System.Collections.Generic;



namespace alnevan.galnelio.domainnotification
{
    public class NotificationItem
    {
        public string Identifier { get; set; }
        public string DomainKey { get; set; }
        public long EntityId { get; set; }
        public string EntityDefName { get; set; }
        public long PartitionId { get; set; }
        public long Timestamp { get; set; }

        public NotificationItem()
        {
        
        }

        /// <summary>
        /// Chains to the empty constructor, then sets every property from the arguments.
        /// </summary>
        public NotificationItem(string identifier, string domainKey, long entityId, string entityDefName, long partitionId, long timestamp)
            : this()
        {
            this.Identifier = identifier;
            this.DomainKey = domainKey;
            this.EntityId = entityId;
            this.EntityDefName = entityDefName;
            this.PartitionId = partitionId;
            this.Timestamp = timestamp;
        }
    }

    public class NotificationRequest
    {
        public string SessionToken { get; set; }
        public int TimeToMonitorInSeconds { get; set; }
        public List<NotificationItem> Items { get; set; }

        public NotificationRequest()
        {
            // Items starts as an empty list so loaders and callers can add to it without a null
            // check.
            this.Items = new List<NotificationItem>();
        }
    }

    public class NotificationResult
    {
        public NotificationResultStatus Status { get; set; }
        public long Timestamp { get; set; }
        public List<NotificationResultItem> Items { get; set; }

        public NotificationResult()
        {
            // As with the request, Items starts as an empty list that the result loader appends
            // to.
            this.Items = new List<NotificationResultItem>();
        }
    }

    public class NotificationResultItem
    {
        public string Identifier { get; set; }
        public long Timestamp { get; set; }
    }
}
