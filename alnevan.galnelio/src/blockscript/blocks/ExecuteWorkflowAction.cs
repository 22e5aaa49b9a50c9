/*
 * A block naming a workflow action to run and an Action to follow it; its block name is the
 * loader's XML element name.
 */
using alnevan.galnelio.blockscript.blocks.loader;
using alnevan.galnelio.ui.action;

namespace alnevan.galnelio.blockscript.blocks
{
    public class ExecuteWorkflowAction : Block
    {
        public ExecuteWorkflowAction()
        {
            // PostAction is never null after construction unless a caller replaces it.
            PostAction = new Action();
        }

        public string WorkflowAction { get; set; }
        public Action PostAction { get; set; }

        public override string BlockName
        {
            get { return ExecuteWorkflowActionLoader.ExecuteWorkflowActionXml.ExecuteWorkflowAction; }
        }
    }
}
