/*
 * One const giving the qualified entity type name of a scheduled notification message.
 */
namespace alnevan.galnelio.scheduling.notification {

    public static class NotificationEntityDef {
        public const string NotificationMessageScheduledItem = "alnevan_Scheduling.alnevan_NotificationMessageScheduledItem";
    }
}
