/*
 * String names for participant fields. Nine of these strings are the same as in
 * MessageParticipantXml, but here the kind is Type and the address is Email, while that class uses
 * ParticipantType and EmailAddress, so the two classes are not interchangeable.
 */
namespace alnevan.galnelio.messaging.loader
{
    public static class MessageParticipantAttribute
    {
        public const string Type = "Type";
        public const string GroupId = "GroupId";
        public const string GroupName = "GroupName";
        public const string GroupPartitionId = "GroupPartitionId";
        public const string Email = "Email";
        public const string CommunityContactKey = "CommunityContactKey";
        public const string LocalContactKey = "LocalContactKey";
        public const string Label = "Label";
        public const string DomainKey = "DomainKey";
        public const string PersonalDomainKey = "PersonalDomainKey";
        public const string Contact = "Contact";
    }
}
