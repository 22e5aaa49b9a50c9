/*
 * String names for message participants: a single participant, the list of them, and the fields
 * each participant can carry.
 */
namespace alnevan.galnelio.messaging.loader
{
    public static class MessageParticipantXml
    {
        public const string Participant = "Participant";
        public const string Participants = "Participants";
        /// <summary>
        /// ParticipantType and EmailAddress are spelled differently from
        /// MessageParticipantAttribute, which uses Type and Email for these fields.
        /// </summary>
        public const string ParticipantType = "ParticipantType";
        public const string EmailAddress = "EmailAddress";
        public const string CommunityContactKey = "CommunityContactKey";
        public const string LocalContactKey = "LocalContactKey";
        public const string GroupName = "GroupName";
        public const string GroupId = "GroupId";
        public const string GroupPartitionId = "GroupPartitionId";
        public const string Label = "Label";
        public const string DomainKey = "DomainKey";
        public const string PersonalDomainKey = "PersonalDomainKey";
        public const string Contact = "Contact";
    }
}
