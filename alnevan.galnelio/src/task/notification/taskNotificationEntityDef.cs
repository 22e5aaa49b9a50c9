/*
 * One const giving the qualified entity type name of a task notification.
 */
namespace alnevan.galnelio.task.notification {

    public static class TaskNotificationEntityDef {
        public const string TaskNotification = "alnevan_Task.alnevan_TaskNotification";
    }
}
