namespace alnevan.galnelio.scheduling.PlanGrid
{
    /// <summary>
    /// A scheduled item for PlanGrid connect runs
    /// </summary>
    public class PlanGridScheduledItem : ScheduledItem
    {
        /// <summary>
        /// Initializes an instance of the <see cref="PlanGridScheduledItem"/> class.
        /// </summary>
        public PlanGridScheduledItem()
        {
            // This must match the stored entity type name. The schedule type is fixed as
            // recurring.
            this.EntityDef = "alnevan_Scheduling.alnevan_PlanGridScheduledItem";
            this.ScheduleType = ScheduleType.Recurring;
        }
    }
}
