using System.Collections.Generic;
using alnevan.galnelio.condition;

namespace alnevan.galnelio.configuration
{
    /// <summary>
    /// Starts a workflow (or moves it to a step) when an entity of a definition is acted on and
    /// the Where conditions hold.
    /// </summary>
    public class WorkflowTrigger
    {
        public string Name { get; set; }

        public string WorkflowName { get; set; }

        public string WorkflowStepName { get; set; }

        public TriggerType TriggerType { get; set; }

        public TriggerActionType TriggerAction { get; set; }

        public string EntityDefName { get; set; }

        /// <summary>
        /// Message shown when the conditions are not met.
        /// </summary>
        public string NotMetMessage { get; set; }

        public List<Conditional> Where { get; set; }
    }
}
