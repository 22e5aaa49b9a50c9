namespace alnevan.galnelio.inflow
{
    /// <summary>
    /// ById is zero, so an unset resolution reads as ById.
    /// </summary>
    public enum SourceItemResolution
    {
        /// <summary>
        /// Resolution of source item set to CompoundId. This uses the source operation definition key
        /// combined with the package instance id of the source item to identify a specific unique
        /// source entity being processed. This effectively says, if the same item exists in the same
        /// set of inbound items then communicate. Otherwise, do not communicate. Example, inbound change order
        /// has both change order and work breakdown items. If auto-submission is defined for both entities and
        /// a communication link exists between the source entities being processed within the same inbound transaction
        /// then return the provisioned key
        /// </summary>
        ById = 0,

        /// <summary>
        /// Resolution by key.
        /// </summary>
        ByKey  = 1,

        /// <summary>
        /// No source item resolution.
        /// </summary>
        None    = 2
    }
}
