namespace alnevan.galnelio.workflow
{
    /// <summary>
    /// An active participant of a task of a running workflow instance.
    /// </summary>
    public class WorkflowParticipantInstanceDetail
    {
        private WorkflowParticipant _participant;

        /// <summary>
        /// Gets or sets the <see cref="WorkflowParticipant"/>.
        /// </summary>
        public WorkflowParticipant Participant
        {
            get { return _participant; }
            set { _participant = value; }
        }
    }
}
