using System;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.workflow
{
    /// <summary>
    /// Represents a participant of an XWF workflow task, and the action the participant took.
    /// </summary>
    public class WorkflowParticipant
    {
        private string _participantDomainKey;
        private string _participantName;
        private Guid _participantPersonId;
        private EntityKey _communityContactKey;
        private string _actionName;
        private DateTime _actionDateTime;

        /// <summary>
        /// Gets or sets the domain key of the participant.
        /// </summary>
        public string ParticipantDomainKey
        {
            get { return _participantDomainKey; }
            set { _participantDomainKey = value; }
        }

        /// <summary>
        /// Gets or sets the name of the participant.
        /// </summary>
        public string ParticipantName
        {
            get { return _participantName; }
            set { _participantName = value; }
        }

        /// <summary>
        /// Gets or sets the person id of the participant; Guid.Empty stands for no person.
        /// </summary>
        public Guid ParticipantPersonId
        {
            get { return _participantPersonId; }
            set { _participantPersonId = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="EntityKey"/> of the participant's community contact.
        /// </summary>
        public EntityKey CommunityContactKey
        {
            get { return _communityContactKey; }
            set { _communityContactKey = value; }
        }

        /// <summary>
        /// Gets or sets the name of the action the participant took.
        /// </summary>
        public string ActionName
        {
            get { return _actionName; }
            set { _actionName = value; }
        }

        /// <summary>
        /// Gets or sets when the participant took the action.
        /// </summary>
        public DateTime ActionDateTime
        {
            get { return _actionDateTime; }
            set { _actionDateTime = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WorkflowParticipant"/> class.
        /// </summary>
        public WorkflowParticipant()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WorkflowParticipant"/> class with copy of a <see cref="WorkflowParticipant"/> instance.
        /// </summary>
        /// <param name="workflowParticipant"><see cref="WorkflowParticipant"/></param>
        /// <param name="copyKeys">Should copy of <see cref="EntityKey"/> be made.</param>
        public WorkflowParticipant(WorkflowParticipant workflowParticipant, bool copyKeys)
        {
            ParticipantDomainKey = workflowParticipant.ParticipantDomainKey;
            ParticipantName = workflowParticipant.ParticipantName;
            ParticipantPersonId = workflowParticipant.ParticipantPersonId;
            // The contact key points at another entity, so it is copied whatever copyKeys says.
            if (workflowParticipant.CommunityContactKey != null)
            {
                CommunityContactKey = new EntityKey(workflowParticipant.CommunityContactKey);
            }
            ActionName = workflowParticipant.ActionName;
            ActionDateTime = workflowParticipant.ActionDateTime;
        }
    }
}
