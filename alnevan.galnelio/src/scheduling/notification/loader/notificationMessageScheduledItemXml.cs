/*
 * Const names for the fields of a scheduled notification message, spelled like the entity
 * attribute names in NotificationEntityAttribute, with a single Participant name beside the plural
 * Participants.
 */
using System;

namespace alnevan.galnelio.scheduling.notification.loader {

    public static class NotificationMessageScheduledItemXml {
        public const String Subject = "Subject";
        public const String Body = "Body";
        public const String From = "From";
        public const String Participants = "Participants";
        public const String Participant = "Participant";
        public const String HostApp = "HostApp";
        public const String IncludeStandardHeader = "IncludeStandardHeader";
        public const String IncludeStandardFooter = "IncludeStandardFooter";
        public const String IncludeAttachments = "IncludeDocumentAttachments";
    }
}
