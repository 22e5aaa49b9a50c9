using alnevan.galnelio.entity;

namespace alnevan.galnelio.workflow
{
    /// <summary>
    /// Represents a step instance of an XWF <see cref="Workflow"/>.
    /// </summary>
    public class WorkflowStep
    {
        private EntityKey _key;
        private WorkflowStepDef _stepDefinition;
        private string _previousStepName;

        /// <summary>
        /// Gets or sets the <see cref="EntityKey"/> of the <see cref="WorkflowStep"/>.
        /// </summary>
        public EntityKey Key
        {
            get { return _key; }
            set { _key = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="WorkflowStepDef"/> of the <see cref="WorkflowStep"/>.
        /// </summary>
        public WorkflowStepDef StepDefinition
        {
            get { return _stepDefinition; }
            set { _stepDefinition = value; }
        }

        /// <summary>
        /// Gets or sets the name of the step before the <see cref="WorkflowStep"/>.
        /// </summary>
        public string PreviousStepName
        {
            get { return _previousStepName; }
            set { _previousStepName = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WorkflowStep"/> class.
        /// </summary>
        public WorkflowStep()
        {
            Key = new EntityKey();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WorkflowStep"/> class with copy of a <see cref="WorkflowStep"/> instance.
        /// </summary>
        /// <param name="workflowStep"><see cref="WorkflowStep"/></param>
        /// <param name="copyKeys">Should copy of <see cref="EntityKey"/> be made.</param>
        public WorkflowStep(WorkflowStep workflowStep, bool copyKeys)
        {
            if (copyKeys && workflowStep.Key != null)
            {
                Key = new EntityKey(workflowStep.Key);
            }
            else
            {
                Key = new EntityKey();
            }

            if (workflowStep.StepDefinition != null)
            {
                StepDefinition = new WorkflowStepDef(workflowStep.StepDefinition, copyKeys);
            }

            PreviousStepName = workflowStep.PreviousStepName;
        }
    }
}
