using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.workflow.activity;
using alnevan.galnelio.condition;

namespace alnevan.galnelio.workflow.activity
{
    /// <summary>
    /// Represents the settings used when creating an activity notification. 
    /// </summary>
    public class CreateActivityNotificationSettings : ActivitySettings
    {
        /// <summary>
        /// Name of the role that identifies the role this activity notification is intended for. Please check whether OwnerGroup or OwnerRole is applicable for this service.
        /// </summary>
        private string _ownerRole;
        /// <summary>
        /// Name of the group that identifies the group this activity notification is intended for. Please check whether OwnerGroup or OwnerRole is applicable for this service.
        /// </summary>
        private string _ownerGroup;
        /// <summary>
        /// Identifier to restrict, based on gateway conditions. Service returns successfully (but doesn't create a activity notification) if these constraints are not met.
        /// </summary>
        private List<Conditional> _conditions;
        /// <summary>
        /// NotificationMessages to create.
        /// </summary>
        private List<ActivityNotification> _activityNotifications;

        /// <summary>
        /// Name of the role that identifies the role this activity notification is intended for. Please check whether OwnerGroup or OwnerRole is applicable for this service.
        /// </summary>
        public string OwnerRole
        {
            get { return _ownerRole; }
            set { _ownerRole = value; }
        }

        /// <summary>
        /// Name of the group that identifies the group this activity notification is intended for. Please check whether OwnerGroup or OwnerRole is applicable for this service.
        /// </summary>
        public string OwnerGroup
        {
            get { return _ownerGroup; }
            set { _ownerGroup = value; }
        }

        /// <summary>
        /// Identifier to restrict, based on gateway conditions. Service returns successfully (but doesn't create a activity notification) if these constraints are not met.
        /// </summary> 
        public List<Conditional> Conditions
        {
            get { return _conditions; }
            set { _conditions = value; }
        }

        /// <summary>
        /// NotificationMessages to create.
        /// </summary>
        public List<ActivityNotification> ActivityNotifications
        {
            get { return _activityNotifications; }
            set { _activityNotifications = value; }
        }

        /// <summary>
        /// Constructs a new object.
        /// </summary>
        public CreateActivityNotificationSettings()
        {
            // Both lists start out non-null so that callers can add items straight away.
            ActivityNotifications = new List<ActivityNotification>();
            Conditions = new List<Conditional>();
        }

        /// <summary>
        /// Creates a copy of the CreateActivityNotificationSettings.
        /// </summary>
        /// <param name="createActivityNotificationSettings">The object to copy from.</param>
        /// <param name="copyKeys">If true copies database identifiers.</param>
        public CreateActivityNotificationSettings(CreateActivityNotificationSettings createActivityNotificationSettings, bool copyKeys)
        {
            OwnerRole = createActivityNotificationSettings.OwnerRole;
            OwnerGroup = createActivityNotificationSettings.OwnerGroup;

            // A null list on the source becomes an empty list on the copy.
            ActivityNotifications = new List<ActivityNotification>();
            if (createActivityNotificationSettings.ActivityNotifications != null)
            {
                foreach (ActivityNotification notificationMessage in createActivityNotificationSettings.ActivityNotifications)
                {
                    // copyKeys is passed on to each notification so that its keys follow the
                    // caller's choice.
                    ActivityNotifications.Add(new ActivityNotification(notificationMessage, copyKeys));
                }
            }

            Conditions = new List<Conditional>();
            // Conditions are cloned one by one, so the copy does not share Conditional instances
            // with the source.
            if (createActivityNotificationSettings.Conditions != null &&
                createActivityNotificationSettings.Conditions.Any())
            {
                foreach (Conditional conditional in createActivityNotificationSettings.Conditions)
                {
                    Conditions.Add(new Conditional(conditional));
                }
            }
        }
    }
}
