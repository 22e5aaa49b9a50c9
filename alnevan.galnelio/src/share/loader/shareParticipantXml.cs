/*
 * Const names for share participants, matching ShareHostXml's type, contact and domain key names
 * and adding a community contact id.
 */
namespace alnevan.galnelio.share.loader {

    public static class ShareParticipantXml {
        public const string Participant = "Participant";
        public const string Participants = "Participants";
        public const string Type = "Type";
        public const string Contact = "Contact";
        public const string CommunityContactId = "CommunityContactId";
        public const string DomainKey = "DomainKey";
    }
}
