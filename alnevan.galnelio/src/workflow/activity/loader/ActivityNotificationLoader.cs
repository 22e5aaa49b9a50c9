/*
 * Reads and writes an ActivityNotification by extending the scheduled-notification loader. Each
 * direction first calls the base implementation for the shared notification values. It then
 * handles the five activity-specific ones: two domain-key strings, the entity id, the begin-date
 * type and the begin-date attribute.
 */
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.utility;
using alnevan.galnelio.task.notification;
using alnevan.galnelio.scheduling.notification.loader;

namespace alnevan.galnelio.workflow.activity.loader
{
    public class ActivityNotificationLoader : NotificationMessageScheduledItemLoader<ActivityNotification>
    {
        public ActivityNotificationLoader()
            : base("ActivityNotification", "ActivityNotifications")
        { }

        protected override void createFromXml(XElement activityNotificationXml, ActivityNotification activityNotification)
        {
            // Runs the base loader so the values shared with other scheduled notifications are
            // read; the lines below add only the values ActivityNotification defines.
            base.createFromXml(activityNotificationXml, activityNotification);

            activityNotification.ActivityEntityDomainKey = activityNotificationXml.GetString("ActivityEntityDomainKey");
            activityNotification.ActivityEntityId = activityNotificationXml.GetLong("ActivityEntityId");
            activityNotification.ParticipantDomainKey = activityNotificationXml.GetString("ParticipantDomainKey");
            // BeginDateType is given BeginDateType.Default as its fallback when read, yet it is
            // written unconditionally below.
            activityNotification.BeginDateType = activityNotificationXml.GetEnum("BeginDateType", BeginDateType.Default);
            activityNotification.BeginDateAttribute = activityNotificationXml.GetString("BeginDateAttribute");
        }

        protected override void createXml(ActivityNotification activityNotification, XElement activityNotificationXml)
        {
            base.createXml(activityNotification, activityNotificationXml);

            // BeginDateType is given no default, so the overload without a default is used and the
            // value is always written, even when it equals Default.
            activityNotificationXml.SetValue("BeginDateType", activityNotification.BeginDateType);
            activityNotificationXml.SetValue("BeginDateAttribute", activityNotification.BeginDateAttribute);
            // Only ActivityEntityId is written with a default, 0L; the strings use the overload
            // without one.
            activityNotificationXml.SetValue("ActivityEntityId", activityNotification.ActivityEntityId, 0L);

            activityNotificationXml.SetValue("ActivityEntityDomainKey", activityNotification.ActivityEntityDomainKey);
            activityNotificationXml.SetValue("ParticipantDomainKey", activityNotification.ParticipantDomainKey);
        }
    }
}
