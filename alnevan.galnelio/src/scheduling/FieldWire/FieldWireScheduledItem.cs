namespace alnevan.galnelio.scheduling.FieldWire
{
    /// <summary>
    /// A scheduled item for FieldWire connect runs
    /// </summary>
    public class FieldWireScheduledItem : ScheduledItem
    {
        /// <summary>
        /// Initializes an instance of the <see cref="FieldWireScheduledItem"/> class.
        /// </summary>
        public FieldWireScheduledItem()
        {
            // This must match the stored entity type name. The schedule type is fixed as
            // recurring.
            this.EntityDef = "alnevan_Scheduling.alnevan_FieldWireScheduledItem";
            this.ScheduleType = ScheduleType.Recurring;
        }
    }
}
