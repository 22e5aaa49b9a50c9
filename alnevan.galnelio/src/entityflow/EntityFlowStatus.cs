namespace alnevan.galnelio.entityflow
{
    /// <summary>
    /// Where a flow run stands; Processing is the value read when none is stored.
    /// </summary>
    public enum EntityFlowStatus
    {
        Processing
    }
}
