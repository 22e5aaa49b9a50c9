namespace alnevan.galnelio.workflow
{

    /// <summary>
    /// Describes request queue status.
    /// </summary>
    public enum WorkflowRequestQueueStatus
    {
        /// <summary>
        /// Default status when a new instance is created.
        /// </summary>
        Unknown,
        /// <summary>
        /// Item is queued, but not processed
        /// </summary>
        Pending,
        /// <summary>
        /// The request was successfully processed.
        /// </summary>
        Processed,
        /// <summary>
        /// The request was not successfully processed due to errors which are described in the XML.
        /// </summary>
        Error,
    }
}
