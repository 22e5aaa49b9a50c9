using System;

namespace alnevan.galnelio.task.notification {

    /// <summary>
    /// Chooses the start date that the notification scheduler uses for a task notification.
    /// </summary>
    public enum BeginDateType {
        /// <summary>
        /// The task's configuration specific logic will be used for figuring the appropriate date.
        /// </summary>
        Default,
        /// <summary>
        /// Notification Scheduler will use the current date
        /// </summary>
        CurrentDate,
        /// <summary>
        /// Notification Scheduler will use the value of the Date attribute on the Task Data document
        /// </summary>
        DateAttribute
    }

    /// <summary>
    /// Attribute names on a task notification entity. The task and its data are each found by a
    /// domain key plus an id.
    /// </summary>
    public static class TaskNotificationEntityAttribute {
        public const String ParticipantKey = "ParticipantKey";
        public const String TaskDomainKey = "TaskDomainKey";
        public const String TaskId = "TaskId";
        public const String TaskDataDomainKey = "TaskDataDomainKey";
        public const String TaskDataId = "TaskDataId";
        public const String BeginDateType = "BeginDateType";
        /// <summary>
        /// Names the date attribute that is read when BeginDateType is DateAttribute.
        /// </summary>
        public const String BeginDateAttribute = "BeginDateAttribute";
    }
}
