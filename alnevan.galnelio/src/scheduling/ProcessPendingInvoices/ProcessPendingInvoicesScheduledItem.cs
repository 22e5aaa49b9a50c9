namespace alnevan.galnelio.scheduling.ProcessPendingInvoices
{
    /// <summary>
    /// A scheduled item for Process Pending Invoices runs.
    /// </summary>
    public class ProcessPendingInvoicesScheduledItem : ScheduledItem
    {
        /// <summary>
        /// Initializes an instance of the <see cref="ProcessPendingInvoicesScheduledItem"/> class.
        /// </summary>
        public ProcessPendingInvoicesScheduledItem()
        {
            // Identifies the invoice job's entity type. The value must match the stored type name
            // for items to load back as this class.
            this.EntityDef = "alnevan_Scheduling.alnevan_ProcessPendingInvoicesScheduledItem";
            this.ScheduleType = ScheduleType.Recurring;
        }
    }
}
