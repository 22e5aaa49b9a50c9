/*
 * Carries the account, domain, time zone, retry and key data that travel with a queued item,
 * serializable both through DataContract and as a colon-delimited string. ToString writes eleven
 * fields in a fixed order and the string constructor reads them back by position, so the two must
 * change together. The shorter constructors chain into the eleven-argument one, taking only the
 * ParentQueueId of an existing context and starting both retry counts at zero.
 */
using System;
using System.Runtime.Serialization;

namespace alnevan.galnelio.queue
{
    [DataContract]
    public class QueueContext
    {

        /// <summary>
        /// Resolves to the eight-argument overload, so a new context has ParentQueueId 0 rather
        /// than null, an empty AccountUserName and all other ids null.
        /// </summary>
        public QueueContext()
            : this(null, null, null, String.Empty, null, null,
                        null, null)
        {
        }

        /// <summary>
        /// Copies only ParentQueueId from qContext, using 0 when qContext is null; every other
        /// value comes from the arguments, and both retry counts restart at 0.
        /// </summary>
        public QueueContext(QueueContext qContext, byte? timeZoneId, long? accountId, string accountUserName, long? domainId, long? domainUserId,
                                long? targetDomainId, string itemKey = null)
            : this(qContext == null ? 0 : qContext.ParentQueueId, timeZoneId, accountId, accountUserName, domainId, domainUserId, 
                    targetDomainId, 0, 0, itemKey, null)
        {
        }

        public QueueContext(QueueContext qContext, byte? timeZoneId, long? accountId, string accountUserName, long? domainId, long? domainUserId,
                                long? targetDomainId, string itemKey, string concurrencyKey)
            : this(qContext == null ? 0 : qContext.ParentQueueId, timeZoneId, accountId, accountUserName, domainId, domainUserId,
                    targetDomainId, 0, 0, itemKey, concurrencyKey)
        {
        }

		/// <summary>
		/// The only constructor that sets every property, including the retry counts; the other
		/// object-based constructors pass through it.
		/// </summary>
		public QueueContext(long? parentQueueId, byte? timeZoneId, long? accountId, string accountUserName, long? sourceDomainId, long? domainUserId,
                                long? targetDomainId, int deadlockRetryCount, int exceptionRetryCount, string itemKey, string concurrencyKey)
        {
            ParentQueueId = parentQueueId;
            TimeZoneId = timeZoneId;
            AccountId = accountId;
            AccountUserName = accountUserName;
            SourceDomainId = sourceDomainId;
            DomainUserId = domainUserId;
            TargetDomainId = targetDomainId;
            DeadlockRetryCount = deadlockRetryCount;
            ExceptionRetryCount = exceptionRetryCount;
            ItemKey = itemKey;
            ConcurrencyKey = concurrencyKey;
        }

        /// <summary>
        /// Null, empty, or fewer than eleven colon-separated parts leave every property at its
        /// default: null ids and keys, zero counters. Parsing is purely positional, so no field
        /// value may contain a colon; a non-numeric field makes the matching Parse call throw, and
        /// byte.Parse also throws above 255.
        /// </summary>
        public QueueContext(string queueContext)
        {
            if (String.IsNullOrEmpty(queueContext))
            {
                return;
            }

            var list = queueContext.Split(':');
            if (list.Length < 11)
            {
                return;
            }

            if (!String.IsNullOrEmpty(list[0]))
            {
                ParentQueueId = long.Parse(list[0]);
            }

            if (!String.IsNullOrEmpty(list[1]))
            {
                TimeZoneId = byte.Parse(list[1]);
            }

            if (!String.IsNullOrEmpty(list[2]))
            {
                AccountId = long.Parse(list[2]);
            }

            // Assigned without the empty check, so an empty field yields an empty string here,
            // while ItemKey and ConcurrencyKey stay null.
            AccountUserName = list[3];

            if (!String.IsNullOrEmpty(list[4]))
            {
                SourceDomainId = long.Parse(list[4]);
            }

            if (!String.IsNullOrEmpty(list[5]))
            {
                DomainUserId = long.Parse(list[5]);
            }

            if (!String.IsNullOrEmpty(list[6]))
            {
                TargetDomainId = long.Parse(list[6]);
            }

            DeadlockRetryCount = 0;
            if (!String.IsNullOrEmpty(list[7]))
            {
                DeadlockRetryCount = int.Parse(list[7]);
            }

            ExceptionRetryCount = 0;
            if (!String.IsNullOrEmpty(list[8]))
            {
                ExceptionRetryCount = int.Parse(list[8]);
            }

            if (!String.IsNullOrEmpty(list[9]))
            {
                ItemKey = list[9];
            }

            if (!String.IsNullOrEmpty(list[10]))
            {
                ConcurrencyKey = list[10];
            }
        }

		public override string ToString()
		{
            // Null values format as empty text. Example: ParentQueueId 5, TimeZoneId 3, other
            // values null and counts 0 give "5:3::::::0:0::", which the string constructor reads
            // back with AccountUserName as an empty string.
            return string.Format("{0}:{1}:{2}:{3}:{4}:{5}:{6}:{7}:{8}:{9}:{10}",
				ParentQueueId,
				TimeZoneId,
				AccountId,
				AccountUserName,
				SourceDomainId,
				DomainUserId,
				TargetDomainId,
				DeadlockRetryCount,
				ExceptionRetryCount,
                ItemKey,
                ConcurrencyKey);
		}

        /// <summary>
        /// The current queue to which the new queue is assigned
        /// </summary>
        [DataMember]
        public long? ParentQueueId { get; private set; }

        /// <summary>
        /// The time zone id of the requesting user
        /// </summary>
        [DataMember]
        public byte? TimeZoneId { get; private set; }

        /// <summary>
        /// The requesting user's account id
        /// </summary>
        [DataMember]
        public long? AccountId { get; private set; }

        [DataMember]
        public string AccountUserName { get; private set; }

        /// <summary>
        /// The requesting User's DomainId
        /// </summary>
        [DataMember]
        public long? SourceDomainId { get; private set; }

        /// <summary>
        /// The requesting User's domain_user_id
        /// </summary>
        [DataMember]
        public long? DomainUserId { get; private set; }

        /// <summary>
        /// The target domain identifier
        /// </summary>
        [DataMember]
        public long? TargetDomainId { get; private set; }

        [DataMember]
        public int DeadlockRetryCount { get; private set; }

        [DataMember]
        public int ExceptionRetryCount { get; private set; }

        /// <summary>
        /// Not set by any constructor and not part of the string form, so it is carried only
        /// through DataContract serialization or direct assignment.
        /// </summary>
        [DataMember]
        public QueuePriority QueuePriority { get; set; }

        [DataMember]
        public string ItemKey { get; private set; }

        [DataMember]
        public string ConcurrencyKey { get; private set; }

    }
}
