namespace alnevan.galnelio.scheduling.ProcessPendingSignatures
{
    /// <summary>
    /// A scheduled item for Process Pending Signatures runs.
    /// </summary>
    public class ProcessPendingSignaturesScheduledItem : ScheduledItem
    {
        /// <summary>
        /// Initializes an instance of the <see cref="ProcessPendingSignaturesScheduledItem"/> class.
        /// </summary>
        public ProcessPendingSignaturesScheduledItem()
        {
            // This entity def sits in a different module prefix from the other scheduled items. It
            // must match the stored type name exactly.
            this.EntityDef = "alnevan_SecureSignature.alnevan_ProcessPendingSignaturesScheduledItem";
            this.ScheduleType = ScheduleType.Recurring;
        }
    }
}
