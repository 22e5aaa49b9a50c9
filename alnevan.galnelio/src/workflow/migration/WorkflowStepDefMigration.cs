/*
 * Holds a step-level migration setting, a single HubStep string stored in the inherited
 * PropertyCollection and read or set through a getter and a fluent setter.
 */
namespace alnevan.galnelio.workflow.migration
{
    using property;

    public sealed class WorkflowStepDefMigration : Propertied
    {
        public WorkflowStepDefMigration() : base(Names.WorkflowStepDefMigration)
        {
        }

        public WorkflowStepDefMigration(PropertyCollection properties) : base(properties)
        {
        }

        public string HubStep()
        {
            return Properties.String(Names.HubStep);
        }

        public WorkflowStepDefMigration HubStep(string hubStep)
        {
            Properties.String(Names.HubStep, hubStep);
            return this;
        }

        static class Names
        {
            /// <summary>
            /// The stored name is StepMigration, which differs from the class name.
            /// </summary>
            public const string WorkflowStepDefMigration = "StepMigration";

            public const string HubStep = "HubStep";
        }
    }
}
