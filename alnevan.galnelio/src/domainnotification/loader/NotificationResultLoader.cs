/*
 * Maps the notification service's reply to NotificationResult through LoaderBase;
 * DomainNotificationController parses the posted reply and feeds it in here. Status, Timestamp and
 * a NotificationItems list of identifier and timestamp pairs are carried, using the same
 * NotificationItems/NotificationItem/Identifer names as the request loader.
 */
using System.Linq;
using System.Text;
using System.Xml.Linq;

using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.domainnotification.loader
{
    public class NotificationResultLoader : LoaderBase<NotificationResult>
    {
        public NotificationResultLoader()
            : base("NotificationResult", "NotificationResults")
        {
        }

        protected override void createFromXml(XElement notificationResultXml, NotificationResult notificationResult)
        {
            // NotificationResultStatus.None is supplied as the fallback status for GetEnum.
            notificationResult.Status = notificationResultXml.GetEnum<NotificationResultStatus>("Status", NotificationResultStatus.None);
            notificationResult.Timestamp = notificationResultXml.GetLong("Timestamp");
            var itemsXml = notificationResultXml.Element("NotificationItems");
            // No NotificationItems element leaves Items as it was; each child adds one item
            // carrying only its identifier and timestamp.
            if (itemsXml != null)
            {
                foreach (var itemXml in itemsXml.Elements("NotificationItem"))
                {
                    var notificationResultItem = new NotificationResultItem()
                    {
                        Identifier = itemXml.GetString("Identifer"),
                        Timestamp = itemXml.GetLong("Timestamp"),
                    };
                    notificationResult.Items.Add(notificationResultItem);
                }
            }
        }
        protected override void createXml(NotificationResult notificationResult, XElement notificationResultXml)
        {
            // None is passed here as well, matching the fallback used when reading.
            notificationResultXml.SetValue("Status", notificationResult.Status, NotificationResultStatus.None);
            notificationResultXml.SetValue("Timestamp", notificationResult.Timestamp);
            // With no items, the NotificationItems element is left out, which the reader handles.
            if (notificationResult.Items != null && notificationResult.Items.Any())
            {
                var itemsXml = new XElement("NotificationItems");
                foreach (var notificationResultItem in notificationResult.Items)
                {
                    var notificationItemXml = new XElement("NotificationItem");
                    notificationItemXml.SetValue("Identifer", notificationResultItem.Identifier);
                    notificationItemXml.SetValue("Timestamp", notificationResultItem.Timestamp);
                    itemsXml.Add(notificationItemXml);
                }
                notificationResultXml.Add(itemsXml);
            }
        }
    }
}
