/*
 * A domain considered for renewal notices, holding its renewal date, a candidate type and three
 * nullable sent dates whose names end in 180, 90 and 60. GetNotificationCandidates wraps a list of
 * them, which its constructor creates empty.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace alnevan.galnelio.backend.domain
{
    [DataContract]
    public class NotificationCandidate
    {
        [DataMember]
        public long DomainId { get; set; }

        [DataMember]
        public string Label { get; set; }

        [DataMember]
        public string AccountingIdentifier { get; set; }

        [DataMember]
        public string AccountingLabel { get; set; }

        [DataMember]
        public DateTime? RenewalDate { get; set; }

        [DataMember]
        public NotificationCandidateType Type { get; set; }

        /// <summary>
        /// Each sent date is nullable and independent of the other two, so a null means only that
        /// no value has been recorded in that field.
        /// </summary>
        [DataMember]
        public DateTime? NotificationSentDate180 { get; set; }

        [DataMember]
        public DateTime? NotificationSentDate90 { get; set; }

        [DataMember]
        public DateTime? NotificationSentDate60 { get; set; }
    }

    [DataContract]
    public class GetNotificationCandidates
    {
        public GetNotificationCandidates()
        {
            NotificationCandidates = new List<NotificationCandidate>();
        }

        [DataMember]
        public List<NotificationCandidate> NotificationCandidates { get; set; }
    }
}
