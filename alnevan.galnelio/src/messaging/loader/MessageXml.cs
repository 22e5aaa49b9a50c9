/*
 * String names for a message and its parts: sender and recipient lists, body, subject, dates,
 * folder and email settings.
 */
namespace alnevan.galnelio.messaging.loader
{
    /// <summary>
    /// The xml attributes that comprise a Message, and any related entities, as it is serialized as a
    /// data transfer item.
    /// </summary>
    public static class MessageXml
    {
        /// <summary>
        /// A class with this same name exists in alnevan.galnelio.message.loader, so importing both
        /// namespaces makes an unqualified MessageXml ambiguous; both define Message as "Message".
        /// </summary>
        public const string Message = "Message";
        public const string Messages = "Messages";
        public const string AssignedTo = "AssignedTo";
        public const string Attachments = "Attachments";
        /// <summary>
        /// Bcc, Cc and To participant lists each have their own name, beside the single
        /// FromParticipant.
        /// </summary>
        public const string BccParticipants = "BccParticipants";
        public const string Body = "Body";
        public const string CcParticipants = "CcParticipants";
        public const string Documents = "Documents";
        public const string Folder = "Folder";
        public const string FromParticipant = "FromParticipant";
        public const string Id = "Id";
        public const string PartitionName = "PartitionName";
        public const string ReadDateTime = "ReadDateTime";
        public const string ReceivedDateTime = "ReceivedDateTime";
        public const string SourceType = "SourceType";
        public const string Subject = "Subject";
        public const string ToParticipants = "ToParticipants";
        public const string ForwardFromOutlookClient = "ForwardFromOutlookClient";
        public const string OutlookSender = "OutlookSender";
        public const string CultureCode = "CultureCode";
        public const string DisableSubjectTemplatization = "DisableSubjectTemplatization";
        /// <summary>
        /// EmailBody and EmailSubject are separate names from Body and Subject above.
        /// </summary>
        public const string EmailBody = "EmailBody";
        public const string EmailSubject = "EmailSubject";
    }
}
