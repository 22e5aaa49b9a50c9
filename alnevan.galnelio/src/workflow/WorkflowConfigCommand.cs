namespace alnevan.galnelio.workflow
{
    /// <summary>
    /// Enumerates workflow configuration commands.
    /// </summary>
    public enum WorkflowConfigCommand
    {
        /// <summary>
        /// The ordinals follow the declared order, and the list ends with a trailing comma.
        /// </summary>
        GetWorkflowConfig,
        SaveWorkflowConfig,
        RemoveWorkflowConfig,
        GetExistingWorkflowsForApp,
    }
}
