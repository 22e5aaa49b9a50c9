namespace alnevan.galnelio.workflow
{
    /// <summary>
    /// Enumeration of possible workflow event types.
    /// </summary>
    public enum WorkflowEventType
    {
        /// <summary>
        /// The ordinals follow the declared order, starting at OnStart = 0.
        /// </summary>
        OnStart,
        OnEnter,
        OnExit,
        OnEnd,
        OnUpdate
    }
}
