/*
 * A ScheduledItem whose constructor fixes its entity definition string and marks its schedule type
 * as recurring.
 */
namespace alnevan.galnelio.scheduling.CheckInboundEmail
{
    public class CheckInboundEmailScheduledItem : ScheduledItem
    {
        public CheckInboundEmailScheduledItem()
        {
            EntityDef = "alnevan_Scheduling.alnevan_CheckInboundEmailScheduledItem";
            ScheduleType = ScheduleType.Recurring;
        }
    }
}
