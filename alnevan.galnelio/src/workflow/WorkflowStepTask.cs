using System.Collections.Generic;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.workflow
{
    /// <summary>
    /// Represents a task of a running XWF workflow step, with its participants.
    /// </summary>
    public class WorkflowStepTask
    {
        private EntityKey _key;
        private List<WorkflowParticipant> _participants;
        private WorkflowParticipantMode _participantMode;

        /// <summary>
        /// Gets or sets the <see cref="EntityKey"/> of the task.
        /// </summary>
        public EntityKey Key
        {
            get { return _key; }
            set { _key = value; }
        }

        /// <summary>
        /// Gets the <see cref="WorkflowParticipant"/> collection of the task.
        /// </summary>
        public List<WorkflowParticipant> Participants
        {
            get { return _participants; }
            set { _participants = value; }
        }

        /// <summary>
        /// Gets or sets whether the first or all participants must act.
        /// </summary>
        public WorkflowParticipantMode ParticipantMode
        {
            get { return _participantMode; }
            set { _participantMode = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WorkflowStepTask"/> class.
        /// </summary>
        public WorkflowStepTask()
        {
            Participants = new List<WorkflowParticipant>();
        }
    }
}
