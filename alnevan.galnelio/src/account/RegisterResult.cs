/*
 * Serializable outcome of a registration: completion, activation and workflow flags, the new
 * account, domain and queue ids, and a message. RegisterResultLoader maps all eight of these
 * members to and from XML.
 */
using System.Runtime.Serialization;

namespace alnevan.galnelio.account
{
    [DataContract]
    public class RegisterResult
    {
        [DataMember]
        public bool IsComplete { get; set; }

        [DataMember]
        public bool ActivationRequired { get; set; }

        [DataMember]
        public bool WorkflowPending { get; set; }

        [DataMember]
        public long AccountId { get; set; }

        [DataMember]
        public long DomainId { get; set; }

        [DataMember]
        public long QueueId { get; set; }

        [DataMember]
        public long WorkflowQueueId { get; set; }

        [DataMember]
        public string Message { get; set; }
    }
}
