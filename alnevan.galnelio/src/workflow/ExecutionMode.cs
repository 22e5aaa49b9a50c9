namespace alnevan.galnelio.workflow
{
    /// <summary>
    /// Specifies Execution type of workflow.  i.e. Default serial execution of activities
    /// or parallel transition where all non closed Tasks requre a TaskClosed event to the
    /// Workflow before workflow transitions.
    /// </summary>
    public enum ExecutionMode
    {
        /// <summary>
        /// Default is the value 0, which means serial execution.
        /// </summary>
        Default = 0,
        RequireAllTasksClosed = 1
    }
}
