using System;
using System.ComponentModel.DataAnnotations;
using alnevan.galnelio.scheduling.notification;
using alnevan.galnelio.task.notification;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.workflow.activity
{
    /// <summary>
    /// Used in notification activities.
    /// </summary>
    public class ActivityNotification : NotificationMessageScheduledItem
    {
        /// <summary>
        ///Indicates whether the notification is based on the begin date for a task or another date on a user-defined attribute.
        /// </summary>
        private BeginDateType _beginDateType;

        /// <summary>
        /// Indicates an attribute on the workflow entity or the workflow task form that, when populated with a datetime value, determines the begin date for a notification.
        /// </summary>
        private String _beginDateAttribute;

        /// <summary>
        /// Indicates the domain key of the entity that the task is associated with.
        /// </summary>
        private string _activityEntityDomainKey;

        /// <summary>
        /// Indicates the Id of the entity that the task is associated with.
        /// </summary>
        private long _activityEntityId;

        /// <summary>
        /// Indicates specific participant in the workflow task to include as recipient of the notification.
        /// </summary>
        private string _participantDomainKey;

        /// <summary>
        /// Indicates whether the notification is based on the begin date for a task or another date on a user-defined attribute.
        /// </summary>
        public BeginDateType BeginDateType
        {
            get { return _beginDateType; }
            set { _beginDateType = value; }
        }

        /// <summary>
        /// Indicates an attribute on the workflow entity or the workflow task form that, when populated with a datetime value, determines the begin date for a notification.
        /// </summary>
        public string BeginDateAttribute
        {
            get { return _beginDateAttribute; }
            set { _beginDateAttribute = value; }
        }

        /// <summary>
        /// Indicates the domain key of the entity.
        /// </summary>
        public string ActivityEntityDomainKey
        {
            get { return _activityEntityDomainKey; }
            set { _activityEntityDomainKey = value; }
        }

        /// <summary>
        /// Indicates the Id of the entity
        /// </summary>
        public long ActivityEntityId
        {
            get { return _activityEntityId; }
            set { _activityEntityId = value; }
        }

        /// <summary>
        /// The participant identifier.
        /// </summary>
        public string ParticipantDomainKey
        {
            get { return _participantDomainKey; }
            set { _participantDomainKey = value; }
        }

        /// <summary>
        /// Constructs a new object.
        /// </summary>
        public ActivityNotification()
        {
            // This sets the entity definition name for a new notification; the copy constructor
            // takes EntityDef from the source instead.
            EntityDef = "alnevan_Workflow.alnevan_ActivityNotification";
        }

        /// <summary>
        /// Creates a copy of a NotificationMessage objecet.
        /// </summary>
        /// <param name="activityNotification">The object to copy from.</param>
        /// <param name="copyKeys">If true copies database identifiers.</param>
        public ActivityNotification(ActivityNotification activityNotification, bool copyKeys)
            : base(activityNotification, copyKeys)
        {
            // ActivityEntityId is copied whatever copyKeys is, since only the base class looks at
            // that flag.
            ParticipantDomainKey = activityNotification.ParticipantDomainKey;
            ActivityEntityDomainKey = activityNotification.ActivityEntityDomainKey;
            EntityDef = activityNotification.EntityDef;
            ActivityEntityId = activityNotification.ActivityEntityId;

            BeginDateType = activityNotification.BeginDateType;
            BeginDateAttribute = activityNotification.BeginDateAttribute;
        }
    }
}
