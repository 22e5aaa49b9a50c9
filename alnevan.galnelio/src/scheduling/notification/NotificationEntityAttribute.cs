/*
 * Const attribute names for a notification message entity. They have the same texts as
 * NotificationMessageScheduledItemXml, which also adds a single Participant name.
 */
using System;

namespace alnevan.galnelio.scheduling.notification {

    public static class NotificationEntityAttribute {
        public const String Subject = "Subject";
        public const String Body = "Body";
        public const String HostApp = "HostApp";
        public const String Participants = "Participants";
        public const String From = "From";
        public const String IncludeStandardHeader = "IncludeStandardHeader";
        public const String IncludeStandardFooter = "IncludeStandardFooter";
        /// <summary>
        /// Its text is IncludeDocumentAttachments, longer than the field name.
        /// </summary>
        public const String IncludeAttachments = "IncludeDocumentAttachments";
    }
}
