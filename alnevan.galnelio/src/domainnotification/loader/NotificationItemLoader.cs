/*
 * Maps NotificationItem to and from XML through LoaderBase, with element names kept in the nested
 * Xml class; DomainNotificationController uses its list methods to build the Check parameter and
 * to read the Check response.
 */
using System.Text;
using System.Xml.Linq;


using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.domainnotification.loader
{
    public class NotificationItemLoader : LoaderBase<NotificationItem>
    {
        /// <summary>
        /// Names shared by reader and writer; Item and Items go to the base constructor.
        /// </summary>
        public static class Xml
        {
            public const string Item = "Item";
            public const string Items = "Items";

            public const string DomainKey = "DomainKey";
            public const string EntityDefName = "EntityDefName";
            public const string PartitionId = "PartitionId";
            public const string Timestamp = "Timestamp";
        }

        public NotificationItemLoader()
            : base(Xml.Item, Xml.Items)
        {
        }

        /// <summary>
        /// Reads only DomainKey, EntityDefName, PartitionId and Timestamp; Identifier and EntityId
        /// are not read.
        /// </summary>
        protected override void createFromXml(XElement notificationItemXml, NotificationItem notificationItem)
        {
            notificationItem.DomainKey = notificationItemXml.GetString(Xml.DomainKey);
            notificationItem.EntityDefName = notificationItemXml.GetString(Xml.EntityDefName);
            notificationItem.PartitionId = notificationItemXml.GetLong(Xml.PartitionId);
            notificationItem.Timestamp = notificationItemXml.GetLong(Xml.Timestamp);
            
        }
        /// <summary>
        /// Writes the same four values, so these are what a round trip preserves.
        /// </summary>
        protected override void createXml(NotificationItem notificationItem, XElement notificationItemXml)
        {
            notificationItemXml.SetValue(Xml.DomainKey, notificationItem.DomainKey);
            notificationItemXml.SetValue(Xml.EntityDefName, notificationItem.EntityDefName);
            notificationItemXml.SetValue(Xml.PartitionId, notificationItem.PartitionId);
            notificationItemXml.SetValue(Xml.Timestamp, notificationItem.Timestamp);
        }
    }
}
