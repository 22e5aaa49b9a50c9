/*
 * A data-contract enum of day-range cases, running from OUTSIDE_180_DAYS at 0 to EXPIRED at 4,
 * with every member marked EnumMember.
 */
using System.Runtime.Serialization;

namespace alnevan.galnelio.backend.domain
{
    [DataContract]
    public enum NotificationCandidateType {
        [EnumMember]
        OUTSIDE_180_DAYS,
        [EnumMember]
        WITHIN_180_DAYS,
        [EnumMember]
        WITHIN_90_DAYS,
        [EnumMember]
        WITHIN_60_DAYS,
        [EnumMember]
        EXPIRED,
    }
}
