/*
 * Loads and saves settings for an activity that creates notifications. Owner role and group are
 * plain values, and two optional child elements are handled by other loaders:
 * ActivityNotifications goes to ActivityNotificationLoader and When goes to ConditionalLoader.
 * Reading and writing use the same element names. Each child list is handled only when present, so
 * XML without them round-trips without gaining empty elements.
 */
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;
using System.Linq;
using alnevan.galnelio.condition.loader;

namespace alnevan.galnelio.workflow.activity.loader
{
    public class CreateActivityNotificationSettingsLoader : LoaderBase<CreateActivityNotificationSettings>
    {
        public CreateActivityNotificationSettingsLoader()
            : base("CreateActivityNotificationSettings", "CreateActivityNotificationSettings")
        {
        }

        protected override void createFromXml(XElement createTaskActivitySettingsXml, CreateActivityNotificationSettings createTaskActivitySettings)
        {
            createTaskActivitySettings.OwnerRole = createTaskActivitySettingsXml.GetString("OwnerRole");
            createTaskActivitySettings.OwnerGroup = createTaskActivitySettingsXml.GetString("OwnerGroup");

            // When the ActivityNotifications element is absent, the property keeps whatever value
            // the settings object already had.
            var notificationsXml = createTaskActivitySettingsXml.Element("ActivityNotifications");
            if (notificationsXml != null)
            {
                var notificationLoader = new ActivityNotificationLoader();
                // Each ActivityNotification child becomes one entry, and ToList turns the returned
                // sequence into the list the property holds.
                createTaskActivitySettings.ActivityNotifications = notificationLoader.CreateListFromXml(notificationsXml, "ActivityNotification").ToList();
            }

            #region Activity Conditions

            var conditionalLoader = new ConditionalLoader();
            // Conditions live under a When element; without that element, Conditions is left as it
            // was.
            var activityConditionsXml = createTaskActivitySettingsXml.Element("When");
            if (activityConditionsXml != null)
            {
                createTaskActivitySettings.Conditions = conditionalLoader.CreateListFromXml(activityConditionsXml);
            }

            #endregion
        }

        protected override void createXml(CreateActivityNotificationSettings createActivityNotificationSettings, XElement createActivityNotificationSettingsXml)
        {
            createActivityNotificationSettingsXml.SetValue("OwnerRole", createActivityNotificationSettings.OwnerRole);
            createActivityNotificationSettingsXml.SetValue("OwnerGroup", createActivityNotificationSettings.OwnerGroup);
            
            // Null and empty lists are both skipped, so an empty notification list adds no child
            // element.
            if (createActivityNotificationSettings.ActivityNotifications != null && createActivityNotificationSettings.ActivityNotifications.Any())
            {
                var notificationLoader = new ActivityNotificationLoader();
                createActivityNotificationSettingsXml.Add(notificationLoader.CreateListXml(createActivityNotificationSettings.ActivityNotifications));
            }

            if (createActivityNotificationSettings.Conditions != null && createActivityNotificationSettings.Conditions.Any())
            {
                var conditionLoader = new ConditionalLoader();
                // The wrapper name When matches what createFromXml looks for, which lets these
                // conditions load back.
                var when = conditionLoader.CreateXmlFromList(createActivityNotificationSettings.Conditions, "When");
                createActivityNotificationSettingsXml.Add(when);
            }
        }
    }
}
