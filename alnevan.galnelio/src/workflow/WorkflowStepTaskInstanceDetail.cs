using System.Collections.Generic;

namespace alnevan.galnelio.workflow
{
    /// <summary>
    /// An active task of a step of a running workflow instance, with its active participants.
    /// </summary>
    public class WorkflowStepTaskInstanceDetail
    {
        private WorkflowStepTask _stepTask;
        private List<WorkflowParticipantInstanceDetail> _activeParticipants;

        /// <summary>
        /// Gets or sets the <see cref="WorkflowStepTask"/>.
        /// </summary>
        public WorkflowStepTask StepTask
        {
            get { return _stepTask; }
            set { _stepTask = value; }
        }

        /// <summary>
        /// Gets the participants that still have to act on the task.
        /// </summary>
        public List<WorkflowParticipantInstanceDetail> ActiveParticipants
        {
            get { return _activeParticipants; }
            set { _activeParticipants = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WorkflowStepTaskInstanceDetail"/> class.
        /// </summary>
        public WorkflowStepTaskInstanceDetail()
        {
            ActiveParticipants = new List<WorkflowParticipantInstanceDetail>();
        }
    }
}
