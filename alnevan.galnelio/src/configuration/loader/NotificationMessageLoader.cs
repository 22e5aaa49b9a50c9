/*
 * Converts a notification message between XML and NotificationMessageConfiguration: an optional
 * key, the operations it applies to, and its subject and body text. The operations value uses the
 * same pairing as notification items: GetEnum with None on read, and EnumHelper.ToString on write.
 */
using alnevan.galnelio.common;
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.configuration.loader
{
  public class NotificationMessageLoader
  {
    public NotificationMessageConfiguration CreateFromXml(XElement notificationMessageXml)
    {
      NotificationMessageConfiguration notificationMessage = new NotificationMessageConfiguration();

      EntityKeyLoader entityKeyLoader = new EntityKeyLoader();
      // A missing Key child leaves Key unset, while the writer below hands Key to EntityKeyLoader
      // in every case.
      if (notificationMessageXml.Element(GalnelioXmlConstants.Key) != null)
      {
        notificationMessage.Key = entityKeyLoader.CreateFromXml(notificationMessageXml.Element(GalnelioXmlConstants.Key));
      }
      notificationMessage.NotificationOption = notificationMessageXml.GetEnum<NotificationOperationType>(GalnelioXmlConstants.Operations, NotificationOperationType.None);
      notificationMessage.Subject = notificationMessageXml.GetString(GalnelioXmlConstants.Subject);
      notificationMessage.Body = notificationMessageXml.GetString(GalnelioXmlConstants.Body);

      return notificationMessage;
    }

    public XElement CreateXml(NotificationMessageConfiguration notificationMessage)
    {
      XElement notificationMessageXml = new XElement(GalnelioXmlConstants.NotificationMessage);
      EntityKeyLoader entityKeyLoader = new EntityKeyLoader();
      notificationMessageXml.Add(entityKeyLoader.CreateXml(notificationMessage.Key));
      // Written through EnumHelper.ToString, the counterpart of the GetEnum read in CreateFromXml.
      notificationMessageXml.SetValue(GalnelioXmlConstants.Operations, EnumHelper<NotificationOperationType>.ToString(notificationMessage.NotificationOption));
      notificationMessageXml.SetValue(GalnelioXmlConstants.Subject, notificationMessage.Subject);
      notificationMessageXml.SetValue(GalnelioXmlConstants.Body, notificationMessage.Body);

      return notificationMessageXml;
    }
  }
}
