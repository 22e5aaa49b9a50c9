using System;
using System.Collections.Generic;

using alnevan.galnelio.common;
using alnevan.galnelio.messaging;

namespace alnevan.galnelio.scheduling.notification
{
    /// <summary>
    /// Adds message content, sender, recipients and header, footer and attachment options to a
    /// scheduled item.
    /// </summary>
    public abstract class NotificationMessageScheduledItem : ScheduledItem
    {
        private String _subject;
        private String _body;
        private String _hostApp;
        private List<MessageParticipant> _participants;
        private MessageParticipant _from;
        private BooleanType _includeStandardHeader;
        private BooleanType _includeAttachments;
        private BooleanType _includeStandardFooter;

        /// <summary>
        /// The subject to use in the message.
        /// </summary>
        public String Subject
        {
            get { return _subject; }
            set { _subject = value; }
        }

        /// <summary>
        /// The body of the message.
        /// </summary>
        public String Body
        {
            get { return _body; }
            set { _body = value; }
        }

        /// <summary>
        /// The name of the host application producing the message.
        /// </summary>
        public String HostApp
        {
            get { return _hostApp; }
            set { _hostApp = value; }
        }

        /// <summary>
        /// The participants to use over their active devices.
        /// </summary>
        public List<MessageParticipant> Participants
        {
            get { return _participants; }
            set { _participants = value; }
        }

        /// <summary>
        /// The participant to use for the From field in the message.
        /// </summary>
        public MessageParticipant From
        {
            get { return _from; }
            set { _from = value; }
        }

        /// <summary>
        /// Indicates whether or not to include the standard header as specified in the
        /// configured message type.
        /// </summary>
        public BooleanType IncludeStandardHeader
        {
            get { return _includeStandardHeader; }
            set { _includeStandardHeader = value; }
        }

        /// <summary>
        /// Indicates whether or not to include attachments in the message.
        /// </summary>
        public BooleanType IncludeAttachments
        {
            get { return _includeAttachments; }
            set { _includeAttachments = value; }
        }

        /// <summary>
        /// Indicates whether or not to include the standard footer as specified in the
        /// configured message type.
        /// </summary>
        public BooleanType IncludeStandardFooter
        {
            get { return _includeStandardFooter; }
            set { _includeStandardFooter = value; }
        }

        /// <summary>
        /// Sets EntityDef but not ScheduleType, so that value stays whatever a subclass or loader
        /// sets.
        /// </summary>
        public NotificationMessageScheduledItem()
        {
            this.Participants = new List<MessageParticipant>();
            EntityDef = "alnevan_Scheduling.alnevan_NotificationMessageScheduledItem";
        }

        /// <summary>
        /// EntityDef is copied by the base constructor. Participants are cloned one by one, while
        /// From is shared by reference with the source.
        /// </summary>
        public NotificationMessageScheduledItem(NotificationMessageScheduledItem notificationMessageScheduledItem, bool copyKeys)
            :base(notificationMessageScheduledItem,copyKeys)
        {
            this.Subject = notificationMessageScheduledItem.Subject;
            this.Body = notificationMessageScheduledItem.Body;
            this.HostApp = notificationMessageScheduledItem.HostApp;
            this.From = notificationMessageScheduledItem.From;
            this.IncludeStandardHeader = notificationMessageScheduledItem.IncludeStandardHeader;
            this.IncludeStandardFooter = notificationMessageScheduledItem.IncludeStandardFooter;
            this.IncludeAttachments = notificationMessageScheduledItem.IncludeAttachments;
            this.Participants = new List<MessageParticipant>();
            // Throws if the source's Participants was set to null, because no null check is made
            // here.
            foreach (var participant in notificationMessageScheduledItem.Participants)
            {
                // Each participant copy is given the same copyKeys choice, so participant keys
                // follow the item key.
                this.Participants.Add(new MessageParticipant(participant,copyKeys));
            }
        }
    }
}
