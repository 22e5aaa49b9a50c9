using System;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.workflow
{
    /// <summary>
    /// Represents through all steps and actions of an XWF <see cref="Workflow"/>.
    /// </summary>
    public class WorkflowContext
    {
        private Workflow _workflowInstance;
        private WorkflowAction _action;
        private WorkflowParticipant _participant;
        private string _domainShareId;
        private string _stepName;

        /// <summary>
        /// Initializes a new instance of the <see cref="WorkflowContext"/> class.
        /// </summary>
        public WorkflowContext()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WorkflowContext"/> class with copy of a <see cref="WorkflowContext"/> instance.
        /// </summary>
        /// <param name="workflowContext"><see cref="WorkflowContext"/></param>
        /// <param name="copyKeys">Should copy of <see cref="EntityKey"/> be made.</param>
        public WorkflowContext(WorkflowContext workflowContext, bool copyKeys)
        {
            // Null members of the source stay null in the copy rather than becoming empty or
            // default objects.
            DomainShareId = workflowContext.DomainShareId;
            StepName = workflowContext.StepName;

            // WorkflowInstance, Action and Participant are each copied only when present, and each
            // is rebuilt with the same copyKeys value.
            if (workflowContext.WorkflowInstance != null)
            {
                WorkflowInstance = new Workflow(workflowContext.WorkflowInstance, copyKeys);
            }

            if (workflowContext.Action != null)
            {
                Action = new WorkflowAction(workflowContext.Action, copyKeys);
            }

            if (workflowContext.Participant != null)
            {
                Participant = new WorkflowParticipant(workflowContext.Participant, copyKeys);
            }
        }

        /// <summary>
        /// Builds a minimal context from names. Either name may be null or empty, and then its
        /// object is left null.
        /// </summary>
        public WorkflowContext(String workflowName, String workflowAction, String domainKey, long partitionId)
        {
            // With no workflowName, domainKey and partitionId are ignored and WorkflowInstance
            // stays null, so IsNew is true.
            if (!String.IsNullOrEmpty(workflowName))
            {
                // Only PartitionId is set on the key. Id is left as EntityKey's constructor leaves
                // it, and IsNew reads that value.
                WorkflowInstance = new Workflow
                {
                    Name = workflowName,
                    DomainKey = domainKey,
                    Key = new EntityKey
                    {
                        PartitionId = partitionId
                    }
                };
            }

            // This return skips everything below, so any set-up that must always happen belongs
            // above it.
            if (String.IsNullOrEmpty(workflowAction))
            {
                return;
            }

            Action = new WorkflowAction
            {
                Name = workflowAction
            };
        }
        
        /// <summary>
        /// Gets or sets the <see cref="Workflow"/> instance of the <see cref="WorkflowContext"/>.
        /// </summary>
        public Workflow WorkflowInstance
        {
            get { return _workflowInstance; }
            set { _workflowInstance = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="WorkflowAction"/> instance of the <see cref="WorkflowContext"/>.
        /// </summary>
        public WorkflowAction Action
        {
            get { return _action; }
            set { _action = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="WorkflowParticipant"/> instance of the <see cref="WorkflowContext"/>.
        /// </summary>
        public WorkflowParticipant Participant
        {
            get { return _participant; }
            set { _participant = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="Domain"/> share id of the  <see cref="WorkflowContext"/>.
        /// </summary>
        public string DomainShareId
        {
            get { return _domainShareId; }
            set { _domainShareId = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="WorkflowStep"/> name of the  <see cref="WorkflowContext"/>.
        /// </summary>
        public string StepName
        {
            get { return _stepName; }
            set { _stepName = value; }
        }

        /// <summary>
        /// Gets a value determining if the <see cref="Workflow"/> is new.
        /// </summary>
        public bool IsNew
        {
            // True when any link is missing or the key's Id is 0. A context built from names alone
            // is judged by whatever Id the new EntityKey holds.
            get { return (WorkflowInstance == null || WorkflowInstance.Key == null || WorkflowInstance.Key.Id == 0); }
        }
    }
}
