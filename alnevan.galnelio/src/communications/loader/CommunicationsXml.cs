/*
 * Element names for communication records, such as participants, body, attachments and delivery
 * fields. Each constant's string is spelled exactly as its member name, so the XML spelling can be
 * read straight from the identifier.
 */
namespace alnevan.galnelio.communications.loader
{
    public static class CommunicationsXml
    {
        public const string Communications = "Communications";
        public const string Communicationss = "Communicationss";

        public const string Attachments = "Attachments";
        public const string BccParticipants = "BccParticipants"; 
        /// <summary>
        /// Body and Subject hold the same strings as GalnelioXmlConstants.Body and Subject.
        /// </summary>
        public const string Body = "Body"; 
        public const string CcParticipants = "CcParticipants"; 
        public const string Documents = "Documents"; 
        public const string Folder = "Folder"; 
        public const string FromParticipant = "FromParticipant"; 
        public const string Id = "Id"; 
        public const string Number = "Number"; 
        public const string PartitionName = "PartitionName"; 
        public const string ReceivedDateTime = "ReceivedDateTime"; 
        public const string Subject = "Subject"; 
        public const string ToParticipants = "ToParticipants";
        public const string Enclosures = "Enclosures";
        public const string SalutationType = "SalutationType";
        public const string Closing = "Closing";
        public const string SentVia = "SentVia";
    }
}
