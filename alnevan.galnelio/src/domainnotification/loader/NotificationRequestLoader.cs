/*
 * Maps NotificationRequest to and from XML through LoaderBase; the controller posts the written
 * form to the notification service for Notify and Cancel. The item list is handled inline under
 * NotificationItems/NotificationItem elements rather than through NotificationItemLoader, so its
 * names differ from that loader's Items/Item, and it also carries each item's identifier.
 */
using System.Linq;
using System.Text;
using System.Xml.Linq;

using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.domainnotification.loader
{
    public class NotificationRequestLoader : LoaderBase<NotificationRequest>
    {
        public NotificationRequestLoader()
            : base("NotificationRequest", "NotificationRequests")
        {
        }

        protected override void createFromXml(XElement notificationRequestXml, NotificationRequest notificationRequest)
        {
            notificationRequest.TimeToMonitorInSeconds = notificationRequestXml.GetInt("TimeToMonitorInSeconds");
            notificationRequest.SessionToken = notificationRequestXml.GetString("SessionToken");

            // A missing NotificationItems element is accepted and leaves Items as it was; each
            // NotificationItem child found is appended.
            var itemsXml = notificationRequestXml.Element("NotificationItems");
            if (itemsXml != null)
            {
                foreach (var notificationItemsXml in itemsXml.Elements("NotificationItem"))
                {
                    var domainKey = notificationItemsXml.GetString("DomainKey");
                    var entityDefName = notificationItemsXml.GetString("EntityDefName");
                    var partitionId = notificationItemsXml.GetLong("PartitionId");
                    var timestamp = notificationItemsXml.GetLong("Timestamp");
                    // The element name Identifer matches what createXml writes, so the two must
                    // change together.
                    var identifier = notificationItemsXml.GetString("Identifer");
                    // EntityId is not carried in this format, so it stays 0 on items read here.
                    var notificationItem = new NotificationItem()
                    {
                        Identifier = identifier,
                        DomainKey = domainKey,
                        EntityDefName = entityDefName,
                        Timestamp =  timestamp,
                        PartitionId = partitionId,
                    };
                    notificationRequest.Items.Add(notificationItem);
                }
            }
        }

        protected override void createXml(NotificationRequest notificationRequest, XElement notificationRequestXml)
        {
            notificationRequestXml.SetValue("TimeToMonitorInSeconds", notificationRequest.TimeToMonitorInSeconds);
            notificationRequestXml.SetValue("SessionToken", notificationRequest.SessionToken);
            // A null or empty list writes no NotificationItems element, which the reader handles
            // the same as an empty list.
            if (notificationRequest.Items != null && notificationRequest.Items.Any())
            {
                var itemsXml = new XElement("NotificationItems");
                foreach (var notificationItem in notificationRequest.Items)
                {
                    // Each item becomes one NotificationItem element with five child values, under
                    // the same names the reader looks up.
                    var notificationItemXml = new XElement("NotificationItem");
                    notificationItemXml.SetValue("Identifer", notificationItem.Identifier);
                    notificationItemXml.SetValue("DomainKey", notificationItem.DomainKey);
                    notificationItemXml.SetValue("EntityDefName", notificationItem.EntityDefName);
                    notificationItemXml.SetValue("PartitionId", notificationItem.PartitionId);
                    notificationItemXml.SetValue("Timestamp", notificationItem.Timestamp);
                    itemsXml.Add(notificationItemXml);
                }
                notificationRequestXml.Add(itemsXml);
            }
        }
    }
}
