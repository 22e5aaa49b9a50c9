/*
 * Const names for task notifications: task and task data domain keys and ids, and the begin date
 * type and attribute.
 */
using System;

namespace alnevan.galnelio.task.notification.loader {

    public static class TaskNotificationXml {
        public const String TaskDomainKey = "TaskDomainKey";
        public const String TaskId = "TaskId";
        public const String TaskDataDomainKey = "TaskDataDomainKey";
        public const String TaskDataId = "TaskDataId";
        public const String BeginDateType = "BeginDateType";
        public const String BeginDateAttribute = "BeginDateAttribute";
        /// <summary>
        /// Its text is Notification, without the Task prefix of the field name.
        /// </summary>
        public const String TaskNotification = "Notification";
        public const String TaskNotifications = "Notifications";
    }
}
