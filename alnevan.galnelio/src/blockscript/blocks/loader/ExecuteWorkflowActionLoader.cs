/*
 * Reads and writes the XML of an ExecuteWorkflowAction block. BlockLoader handles the data common
 * to all blocks, and this subclass adds the WorkflowAction string and a nested post action, whose
 * XML is delegated to ActionLoader. createNew supplies the empty block that createFromXml then
 * fills.
 */
using alnevan.galnelio.blockscript.blocks;
using alnevan.galnelio.blockscript.loader;
using alnevan.galnelio.ui.action.loader;
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.blockscript.blocks.loader
{
    public class ExecuteWorkflowActionLoader : BlockLoader
    {
        public static class ExecuteWorkflowActionXml
        {
            public const string ExecuteWorkflowAction = "ExecuteWorkflowAction";
            public const string ExecuteWorkflowActions = "ExecuteWorkflowAction";
            public const string WorkflowAction = "WorkflowAction";
            public const string PostAction = "PostAction";
        }

        public ExecuteWorkflowActionLoader() : base(ExecuteWorkflowActionXml.ExecuteWorkflowAction, ExecuteWorkflowActionXml.ExecuteWorkflowActions)
        {
        }

        /// <summary>
        /// block must be an ExecuteWorkflowAction: otherwise the as casts yield null and the
        /// assignments throw NullReferenceException. The post action is read from the child named
        /// PostAction.
        /// </summary>
        protected override void createFromXml(XElement blockXml, Block block)
        {
            base.createFromXml(blockXml, block);
            (block as ExecuteWorkflowAction).WorkflowAction = blockXml.GetString(ExecuteWorkflowActionXml.WorkflowAction);
            var workflowAction = block as ExecuteWorkflowAction;
            var loader = new ActionLoader();
            workflowAction.PostAction = loader.CreateFromParentXml(blockXml, ExecuteWorkflowActionXml.PostAction);
        }

        /// <summary>
        /// Writes the post action under the same PostAction name that createFromXml reads, so the
        /// read and write paths stay in step.
        /// </summary>
        protected override void createXml(Block block, XElement blockXml)
        {
            base.createXml(block, blockXml);
            var castedBlock = block as ExecuteWorkflowAction;
            blockXml.SetValue(ExecuteWorkflowActionXml.WorkflowAction, castedBlock.WorkflowAction);
            var loader = new ActionLoader();
            loader.CreateInParentXml(blockXml, castedBlock.PostAction, ExecuteWorkflowActionXml.PostAction);
        }

        protected override Block createNew(XElement appResourceXml)
        {
            return new ExecuteWorkflowAction();
        }
    }
}
