/*
 * Wraps a property collection as a directive that invokes a workflow action, keeping the action's
 * name under the key ActionName. When built from scratch, it passes InvokeWorkflow to the base.
 * When built from an existing PropertyCollection, it reads and writes that collection, and the
 * setter returns the directive so calls can be chained.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.entityflow
{
    public class InvokeWorkflowActionDirective : EntityFlowActionDirective
    {
        private static class Names
        {
            public const string InvokeWorkflow = "InvokeWorkflow";
            public const string ActionName = "ActionName";
        }

        public InvokeWorkflowActionDirective() : base(Names.InvokeWorkflow) { }

        public InvokeWorkflowActionDirective(PropertyCollection properties) : base(properties) { }

        public string ActionName()
        {
            return Properties.String(Names.ActionName);
        }

        public InvokeWorkflowActionDirective ActionName(string actionName)
        {
            Properties.String(Names.ActionName, actionName);
            return this;
        }
    }
}
