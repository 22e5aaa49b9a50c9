/*
 * Entity def names for scheduling as string constants, each in two dot-separated parts with a
 * group prefix before the dot. Most use the alnevan_Scheduling prefix; AutomationJobScheduledItem
 * uses alnevan_Automation and ProcessPendingSignaturesScheduledItem uses alnevan_SecureSignature,
 * so code that splits on the dot sees three different prefixes.
 */
namespace alnevan.galnelio.scheduling
{
    public static class SchedulingEntityDefName
    {
        public const string Schedule = "alnevan_Scheduling.alnevan_Schedule";
        public const string ScheduledItem = "alnevan_Scheduling.alnevan_ScheduledItem";

        /// <summary>
        /// This value ends in alnevan_AutomationJob, without the ScheduledItem suffix that its
        /// constant name and the constants after it carry.
        /// </summary>
        public const string AutomationJobScheduledItem = "alnevan_Automation.alnevan_AutomationJob";
        public const string CheckInboundEmailScheduledItem = "alnevan_Scheduling.alnevan_CheckInboundEmailScheduledItem";
        public const string ProcessPendingInvoicesScheduledItem = "alnevan_Scheduling.alnevan_ProcessPendingInvoicesScheduledItem";
        public const string ProcessPendingSignaturesScheduledItem = "alnevan_SecureSignature.alnevan_ProcessPendingSignaturesScheduledItem";
        public const string WeatherConditionIntakeScheduledItem = "alnevan_Scheduling.alnevan_WeatherConditionIntakeScheduledItem";
        public const string PlanGridScheduledItem = "alnevan_Scheduling.alnevan_PlanGridScheduledItem";
        public const string FieldWireScheduledItem = "alnevan_Scheduling.alnevan_FieldWireScheduledItem";
    }
}
