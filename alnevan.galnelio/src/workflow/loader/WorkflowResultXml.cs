/*
 * Six string keys, each equal to its member name; WorkflowResult and WorkflowResults are separate
 * singular and plural keys, and as consts all are fixed into callers at compile time.
 */
namespace alnevan.galnelio.workflow.loader
{
    /// <summary>
    /// The XML tags comprising a WorkflowResult.
    /// </summary>
    public static class WorkflowResultXml
    {
        public const string WorkflowResult = "WorkflowResult";
        public const string WorkflowResults = "WorkflowResults";
        public const string Errors = "Errors";
        public const string CurrentStepName = "CurrentStepName";
        public const string NextQueueId = "NextQueueId";
        public const string QueueStatus = "QueueStatus";
    }
}
