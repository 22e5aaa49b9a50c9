namespace alnevan.galnelio.workflow
{
    /// <summary>
    /// Defines the possible Workflow commands that are available.
    /// </summary>
    public enum WorkflowCommand
    {
        /// <summary>
        /// Perform a Workflow Action
        /// </summary>
        ExecuteAction,
        /// <summary>
        /// Get the result of a Workflow Request
        /// </summary>
        GetWorkflowResult,
        /// <summary>
        /// Start a workflow
        /// </summary>
        Start,
        /// <summary>
        /// Get a single workflow instance detail.
        /// </summary>
        GetWorkflowInstanceDetail
    }
}
