/*
 * Converts WorkflowAction objects to and from XML elements named Action, and lists of them to and
 * from an Actions element. Scalar fields go through helper extension methods in both directions.
 * The nested Activities element is handed to ActivityLoader for both reading and writing.
 */
namespace alnevan.galnelio.workflow.loader
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using activity.loader;
    using utility;
    using common;

    public class WorkflowActionLoader
    {
        /// <summary>
        /// CloseTask is read with BooleanType.Default passed as its fallback. Without an Activities
        /// child, action.Activities keeps whatever the WorkflowAction initializer left it. When the
        /// child is present, its items are turned into a List.
        /// </summary>
        public WorkflowAction CreateFromXml(XElement workflowActionXml)
        {
            var action = new WorkflowAction
            {
                Name = workflowActionXml.GetString("Name"),
                CloseTask = workflowActionXml.GetEnum("CloseTask", BooleanType.Default),
                IsRecall = workflowActionXml.GetBool("IsRecall")
            };

            XElement activitiesXml = workflowActionXml.Element("Activities");
            if (activitiesXml != null)
            {
                var activityLoader = new ActivityLoader();
                action.Activities = activityLoader.CreateListFromXml(activitiesXml).ToList();
            }

            return action;
        }

        /// <summary>
        /// CloseTask and IsRecall are written with their default values, BooleanType.Default and
        /// false, passed alongside them. An empty but non-null Activities list is still handed to
        /// ActivityLoader, and only a null list skips it.
        /// </summary>
        public XElement CreateXml(WorkflowAction workflowAction)
        {
            var workflowActionXml = new XElement("Action");

            workflowActionXml.SetValue("Name", workflowAction.Name);
            workflowActionXml.SetValue("CloseTask", workflowAction.CloseTask, BooleanType.Default);
            workflowActionXml.SetValue("IsRecall", workflowAction.IsRecall, false);

            if (workflowAction.Activities != null)
            {
                var activityLoader = new ActivityLoader();
                workflowActionXml.Add(activityLoader.CreateListXml(workflowAction.Activities));
            }

            return workflowActionXml;
        }

        /// <summary>
        /// Reads only the direct Action children, so other child elements and deeper Action
        /// elements are ignored.
        /// </summary>
        public List<WorkflowAction> CreateListFromXml(XElement workflowActionsXml)
        {
            return workflowActionsXml.Elements("Action").ToList(CreateFromXml);
        }

        /// <summary>
        /// Select is lazy, but the XElement constructor enumerates its content at once, so every
        /// action is serialized during this call.
        /// </summary>
        public XElement CreateListXml(IEnumerable<WorkflowAction> workflowActions)
        {
            return new XElement("Actions", workflowActions.Select(CreateXml));
        }
    }
}
