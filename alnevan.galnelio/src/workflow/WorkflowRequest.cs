namespace alnevan.galnelio.workflow
{
    /// <summary>
    /// A request to run a workflow action: the workflow context, the form the user filled in and
    /// the id of the queue item that carries it.
    /// </summary>
    public class WorkflowRequest
    {
        private WorkflowContext _workflowContext;
        private WorkflowForm _workflowForm;
        private long _queueId;

        /// <summary>
        /// Gets or sets the <see cref="WorkflowContext"/> of the request.
        /// </summary>
        public WorkflowContext WorkflowContext
        {
            get { return _workflowContext; }
            set { _workflowContext = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="WorkflowForm"/> of the request.
        /// </summary>
        public WorkflowForm WorkflowForm
        {
            get { return _workflowForm; }
            set { _workflowForm = value; }
        }

        /// <summary>
        /// Gets or sets the id of the queue item of the request.
        /// </summary>
        public long QueueId
        {
            get { return _queueId; }
            set { _queueId = value; }
        }
    }
}
