using System.Collections.Generic;
using alnevan.galnelio.message;

namespace alnevan.galnelio.workflow
{
    /// <summary>
    /// The outcome of a workflow request: the step the workflow is in, the queue status, the id
    /// of the next queued request and any errors.
    /// </summary>
    public class WorkflowResult
    {
        private string _currentStepName;
        private WorkflowRequestQueueStatus _queueStatus;
        private long _nextQueueId;
        private List<ErrorMessage> _errors;

        /// <summary>
        /// Gets or sets the name of the step the workflow is in.
        /// </summary>
        public string CurrentStepName
        {
            get { return _currentStepName; }
            set { _currentStepName = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="WorkflowRequestQueueStatus"/> of the request.
        /// </summary>
        public WorkflowRequestQueueStatus QueueStatus
        {
            get { return _queueStatus; }
            set { _queueStatus = value; }
        }

        /// <summary>
        /// Gets or sets the id of the next queued request.
        /// </summary>
        public long NextQueueId
        {
            get { return _nextQueueId; }
            set { _nextQueueId = value; }
        }

        /// <summary>
        /// Gets or sets the errors of the request.
        /// </summary>
        public List<ErrorMessage> Errors
        {
            get { return _errors; }
            set { _errors = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WorkflowResult"/> class.
        /// </summary>
        public WorkflowResult()
        {
            Errors = new List<ErrorMessage>();
        }
    }
}
