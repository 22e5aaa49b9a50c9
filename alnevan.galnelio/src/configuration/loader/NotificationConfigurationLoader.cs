/*
 * Converts notification configurations between XML and objects. The top level holds a key, the
 * entity definition name, a target entity id and a NotificationItems list. Each item describes a
 * contact or group recipient with a member type and an operations setting. CreateFromXml passes
 * each NotificationItem child to CreateItemFromXml, and CreateXml passes each item to
 * createNotificationItemXml. Keys go through EntityKeyLoader, and each call builds its own
 * loaders.
 */
using alnevan.galnelio.common;
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.configuration.loader
{
  public class NotificationConfigurationLoader
  {
    /// <summary>
    /// Unlike EntityConfigurationLoader, a missing Key child leaves Key unset here instead of
    /// creating an empty EntityKey.
    /// </summary>
    public NotificationConfiguration CreateFromXml(XElement notificationConfigurationXml)
    {
      NotificationConfiguration notificationConfiguration = new NotificationConfiguration();

      EntityKeyLoader entityKeyLoader = new EntityKeyLoader();
      if (notificationConfigurationXml.Element(GalnelioXmlConstants.Key) != null)
      {
        notificationConfiguration.Key = entityKeyLoader.CreateFromXml(notificationConfigurationXml.Element(GalnelioXmlConstants.Key));
      }

      notificationConfiguration.TargetEntityId = notificationConfigurationXml.GetLong(GalnelioXmlConstants.TargetEntityId);
      notificationConfiguration.EntityDefName = notificationConfigurationXml.GetString(GalnelioXmlConstants.EntityDefName);

      var notificationItemsXml = notificationConfigurationXml.Element(GalnelioXmlConstants.NotificationItems);

      // Only NotificationItem children of NotificationItems are read, in document order. Without
      // the container, no items are added.
      if (notificationItemsXml != null)
      {
        foreach (
          XElement notificationItemConfigXml in
            notificationItemsXml.Elements(GalnelioXmlConstants.NotificationItem))
        {
          NotificationConfigurationItem item = CreateItemFromXml(notificationItemConfigXml);
          notificationConfiguration.NotificationItems.Add(item);
        }
      }
      return notificationConfiguration;
    }

    /// <summary>
    /// Writes the key, EntityDefName and TargetEntityId, then the items container only when the
    /// list is non-null and non-empty. The Key is handed to EntityKeyLoader in every case, while
    /// the reader sets it only when a Key child exists.
    /// </summary>
    public XElement CreateXml(NotificationConfiguration notificationConfiguration)
    {
      XElement notificationConfigXml = new XElement(GalnelioXmlConstants.NotificationConfiguration);
      EntityKeyLoader entityKeyLoader = new EntityKeyLoader();
      notificationConfigXml.Add(entityKeyLoader.CreateXml(notificationConfiguration.Key));
      notificationConfigXml.SetValue(GalnelioXmlConstants.EntityDefName, notificationConfiguration.EntityDefName);
      notificationConfigXml.SetValue(GalnelioXmlConstants.TargetEntityId, notificationConfiguration.TargetEntityId);

      if (notificationConfiguration.NotificationItems != null && notificationConfiguration.NotificationItems.Count > 0)
      {
        XElement allNotifyItemNodeXml = new XElement(GalnelioXmlConstants.NotificationItems);
        foreach (NotificationConfigurationItem notificationItem in notificationConfiguration.NotificationItems)
        {
          var notifyItemNode = createNotificationItemXml(notificationItem);
          allNotifyItemNodeXml.Add(notifyItemNode);
        }
        notificationConfigXml.Add(allNotifyItemNodeXml);
      }

      return notificationConfigXml;
    }

    /// <summary>
    /// Reads one recipient item. Every field is fetched by name. GetEnum receives
    /// NotificationMemberType.Default for the member type and NotificationOperationType.None for
    /// the operations as the values to use.
    /// </summary>
    public NotificationConfigurationItem CreateItemFromXml(XElement notificationItemConfigurationXml)
    {
      NotificationConfigurationItem item = new NotificationConfigurationItem();
      EntityKeyLoader entityKeyLoader = new EntityKeyLoader();
      if (notificationItemConfigurationXml.Element(GalnelioXmlConstants.Key) != null)
      {
        item.Key =
          entityKeyLoader.CreateFromXml(notificationItemConfigurationXml.Element(GalnelioXmlConstants.Key));
      }
      item.ContactKey = notificationItemConfigurationXml.GetString(GalnelioXmlConstants.ContactKey);
      item.ContactName = notificationItemConfigurationXml.GetString(GalnelioXmlConstants.ContactName);
      item.ContactEmail = notificationItemConfigurationXml.GetString(GalnelioXmlConstants.ContactEmail);
      item.GroupPartitionId = notificationItemConfigurationXml.GetString(GalnelioXmlConstants.GroupPartitionId);
      item.GroupName = notificationItemConfigurationXml.GetString(GalnelioXmlConstants.GroupName);
      item.GroupDomainKey = notificationItemConfigurationXml.GetString(GalnelioXmlConstants.GroupDomainKey);
      item.GroupLabel = notificationItemConfigurationXml.GetString(GalnelioXmlConstants.GroupLabel);
      // The property MemeberType is stored under the MemberType name. The property spelling and
      // the XML name are separate, so renaming one does not rename the other.
      item.MemeberType = notificationItemConfigurationXml.GetEnum<NotificationMemberType>(GalnelioXmlConstants.MemberType, NotificationMemberType.Default);
      item.NotificationOption = notificationItemConfigurationXml.GetEnum<NotificationOperationType>(GalnelioXmlConstants.Operations, NotificationOperationType.None);

      return item;
    }

    /// <summary>
    /// Writes one item using the same names that CreateItemFromXml reads.
    /// </summary>
    public XElement createNotificationItemXml(NotificationConfigurationItem notificationItem)
    {
      XElement notifyItemXml = new XElement(GalnelioXmlConstants.NotificationItem);
      EntityKeyLoader entityKeyLoader = new EntityKeyLoader();
      notifyItemXml.Add(entityKeyLoader.CreateXml(notificationItem.Key));

      notifyItemXml.SetValue(GalnelioXmlConstants.ContactKey, notificationItem.ContactKey);
      notifyItemXml.SetValue(GalnelioXmlConstants.ContactName, notificationItem.ContactName);
      notifyItemXml.SetValue(GalnelioXmlConstants.ContactEmail, notificationItem.ContactEmail);
      notifyItemXml.SetValue(GalnelioXmlConstants.GroupPartitionId, notificationItem.GroupPartitionId);
      notifyItemXml.SetValue(GalnelioXmlConstants.GroupName, notificationItem.GroupName);
      notifyItemXml.SetValue(GalnelioXmlConstants.GroupDomainKey, notificationItem.GroupDomainKey);
      notifyItemXml.SetValue(GalnelioXmlConstants.GroupLabel, notificationItem.GroupLabel);
      // MemberType is written with the enum's plain ToString, while Operations goes through
      // EnumHelper.ToString. The reader parses both with GetEnum.
      notifyItemXml.SetValue(GalnelioXmlConstants.MemberType, notificationItem.MemeberType.ToString());
      notifyItemXml.SetValue(GalnelioXmlConstants.Operations, EnumHelper<NotificationOperationType>.ToString(notificationItem.NotificationOption));
      return notifyItemXml;
    }

  }
}
