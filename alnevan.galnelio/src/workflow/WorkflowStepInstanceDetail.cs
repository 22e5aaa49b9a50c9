using System.Collections.Generic;

namespace alnevan.galnelio.workflow
{
    /// <summary>
    /// An active step of a running workflow instance, with its active tasks.
    /// </summary>
    public class WorkflowStepInstanceDetail
    {
        private WorkflowStep _step;
        private List<WorkflowStepTaskInstanceDetail> _activeTasks;

        /// <summary>
        /// Gets or sets the <see cref="WorkflowStep"/>.
        /// </summary>
        public WorkflowStep Step
        {
            get { return _step; }
            set { _step = value; }
        }

        /// <summary>
        /// Gets the tasks of the step that are still open.
        /// </summary>
        public List<WorkflowStepTaskInstanceDetail> ActiveTasks
        {
            get { return _activeTasks; }
            set { _activeTasks = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WorkflowStepInstanceDetail"/> class.
        /// </summary>
        public WorkflowStepInstanceDetail()
        {
            ActiveTasks = new List<WorkflowStepTaskInstanceDetail>();
        }
    }
}
