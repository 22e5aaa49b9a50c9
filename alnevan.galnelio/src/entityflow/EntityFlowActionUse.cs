namespace alnevan.galnelio.entityflow
{
    /// <summary>
    /// When an entity flow action directive is applied.
    /// </summary>
    public enum EntityFlowActionUse
    {
    }
}
