/*
 * Reads and writes web-notification settings against their XML element. The URL and payload are
 * string values, and the notification list goes through ActivityNotificationLoader, stored as a
 * Notifications child with one Notification element per entry.
 */
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.workflow.activity.loader
{
    /// <summary>
    /// Maps web-hook notification step settings, the URL, the payload and an optional
    /// notification list, to and from a "WebNotificationActivitySettings" element.
    /// </summary>
    public class WebNotificationActivitySettingsLoader : LoaderBase<WebNotificationActivitySettings>
    {
        public WebNotificationActivitySettingsLoader()
            : base(ActivitySettingsXml.WebNotificationActivitySettings, ActivitySettingsXml.WebNotificationActivitySettings)
        {
        }

        protected override void createFromXml(XElement webNotificationXml, WebNotificationActivitySettings webNotification)
        {
            // Url and Payload are read as stored text; nothing here checks that the URL is well
            // formed.
            webNotification.Url = webNotificationXml.GetString(ActivitySettingsXml.Url);
            webNotification.Payload = webNotificationXml.GetString(ActivitySettingsXml.Payload);

            // The list is replaced only when the Notifications child exists, and the loader's
            // result is copied into a List with ToList.
            var notificationsXml = webNotificationXml.Element(ActivitySettingsXml.Notifications);
            if (notificationsXml != null)
            {
                webNotification.Notifications = new ActivityNotificationLoader().CreateListFromXml(notificationsXml, ActivitySettingsXml.Notification).ToList();
            }
        }

        protected override void createXml(WebNotificationActivitySettings webNotification, XElement webNotificationXml)
        {
            webNotificationXml.SetValue(ActivitySettingsXml.Url, webNotification.Url);
            webNotificationXml.SetValue(ActivitySettingsXml.Payload, webNotification.Payload);

            // A null or empty list writes no Notifications child, matching the read side, which
            // then leaves the list as it was.
            if (webNotification.Notifications != null && webNotification.Notifications.Any())
            {
                webNotificationXml.Add(new ActivityNotificationLoader().CreateListXml(webNotification.Notifications, ActivitySettingsXml.Notifications, ActivitySettingsXml.Notification));
            }
        }
    }
}
