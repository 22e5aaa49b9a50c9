/*
 * Extends ScheduledItemLoader for notification message items. Each direction first runs the base
 * schedule handling, then handles Subject, Body, HostApp and three BooleanType flags. It also
 * handles an optional From participant and a Participants list, both converted by
 * MessageParticipantLoader.
 */
using System.Linq;
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.common;
using alnevan.galnelio.utility;
using alnevan.galnelio.messaging.loader;
using alnevan.galnelio.messaging;
using alnevan.galnelio.scheduling.loader;

namespace alnevan.galnelio.scheduling.notification.loader
{
    public abstract class NotificationMessageScheduledItemLoader<T> : ScheduledItemLoader<T> where T : NotificationMessageScheduledItem, new()
    {
        public NotificationMessageScheduledItemLoader(string singularXmlName, string pluralXmlName) :
            base( singularXmlName, pluralXmlName)
        {
        }

        protected override void createFromXml(XElement notificationMessageScheduledItemXml, T notificationMessageScheduledItem)
        {
            base.createFromXml(notificationMessageScheduledItemXml, notificationMessageScheduledItem);

            notificationMessageScheduledItem.Subject = notificationMessageScheduledItemXml.GetString("Subject");
            notificationMessageScheduledItem.Body = notificationMessageScheduledItemXml.GetString("Body");

            // If the string lookup left Body null or empty but a Body child element exists, its
            // Value (the concatenated text of the element and its descendants) is used instead.
            var bodyXml = notificationMessageScheduledItemXml.Element("Body");

            if (bodyXml != null && string.IsNullOrEmpty(notificationMessageScheduledItem.Body))
            {
                notificationMessageScheduledItem.Body = bodyXml.Value;
            }

            notificationMessageScheduledItem.HostApp = notificationMessageScheduledItemXml.GetString("HostApp");
            // BooleanType.Default is the fallback passed to the parser for each of these three
            // flags.
            notificationMessageScheduledItem.IncludeStandardHeader = EnumHelper<BooleanType>.Parse(notificationMessageScheduledItemXml.GetString("IncludeStandardHeader"),BooleanType.Default);
            notificationMessageScheduledItem.IncludeStandardFooter = EnumHelper<BooleanType>.Parse(notificationMessageScheduledItemXml.GetString("IncludeStandardFooter"),BooleanType.Default);
            // IncludeAttachments is stored under the name IncludeDocumentAttachments on both read
            // and write.
            notificationMessageScheduledItem.IncludeAttachments = EnumHelper<BooleanType>.Parse(notificationMessageScheduledItemXml.GetString("IncludeDocumentAttachments"),BooleanType.Default);

            var fromXml = notificationMessageScheduledItemXml.Element("From");

            if (fromXml != null)
            {
                // From is optional. Without the element, the item's From is left unchanged.
                notificationMessageScheduledItem.From = new MessageParticipantLoader().CreateFromXml(fromXml);
            }

            var participantsXml = notificationMessageScheduledItemXml.Element("Participants");

            if (participantsXml != null)
            {
                // The loaded sequence is materialised with ToList because Participants holds a
                // list.
                notificationMessageScheduledItem.Participants =
                    new MessageParticipantLoader().CreateListFromXml(participantsXml).ToList();
            }
        }

        protected override void createXml(T notificationMessageScheduledItem, XElement notificationMessageScheduledItemXml)
        {
            base.createXml(notificationMessageScheduledItem, notificationMessageScheduledItemXml);

            notificationMessageScheduledItemXml.SetValue("Subject", notificationMessageScheduledItem.Subject);
            notificationMessageScheduledItemXml.SetValue("Body", notificationMessageScheduledItem.Body);
            notificationMessageScheduledItemXml.SetValue("HostApp", notificationMessageScheduledItem.HostApp);
            notificationMessageScheduledItemXml.SetValue("IncludeStandardHeader", notificationMessageScheduledItem.IncludeStandardHeader.ToString());
            notificationMessageScheduledItemXml.SetValue("IncludeStandardFooter", notificationMessageScheduledItem.IncludeStandardFooter.ToString());
            notificationMessageScheduledItemXml.SetValue("IncludeDocumentAttachments", notificationMessageScheduledItem.IncludeAttachments.ToString());


            if (notificationMessageScheduledItem.From != null)
            {
                notificationMessageScheduledItemXml.Add(new MessageParticipantLoader().CreateXml(notificationMessageScheduledItem.From, "From"));
            }

            // A null or empty list writes no Participants element, and reading that back leaves
            // Participants unchanged.
            if (notificationMessageScheduledItem.Participants != null && notificationMessageScheduledItem.Participants.Any())
            {
                notificationMessageScheduledItemXml.Add(new MessageParticipantLoader().CreateListXml(notificationMessageScheduledItem.Participants));
            }
        }
    }
}
