using alnevan.galnelio.loader;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace alnevan.galnelio.workflow.loader
{
    /// <summary>
    /// For loading WorkflowStepInstanceDetails from XML.
    /// </summary>
    public class WorkflowStepInstanceDetailLoader : LoaderBase<WorkflowStepInstanceDetail>
    {
        /// <summary>
        /// Shared across all instances and created once in the static constructor, so every loader
        /// of this type reuses the same nested step and task loaders.
        /// </summary>
        private static WorkflowStepLoader _workflowStepLoader;
        private static WorkflowStepTaskInstanceDetailLoader _workflowStepTaskInstanceDetailLoader;

        static WorkflowStepInstanceDetailLoader()
        {
            _workflowStepLoader = new WorkflowStepLoader();                       
            _workflowStepTaskInstanceDetailLoader = new WorkflowStepTaskInstanceDetailLoader();
        }
        /// <summary>
        /// Constructor
        /// </summary>
        public WorkflowStepInstanceDetailLoader()
            : base("WorkflowStepInstanceDetail", "WorkflowStepInstanceDetails")
        {
        }

        /// <summary>
        /// Creates a WorkflowStepInstanceDetail object from XML.
        /// </summary>
        /// <param name="workflowStepInstanceDetailXml">The xml.</param>
        /// <param name="workflowStepInstanceDetail">An uninitialized WorkflowStepInstanceDetail object.</param>
        protected override void createFromXml(XElement workflowStepInstanceDetailXml, WorkflowStepInstanceDetail workflowStepInstanceDetail)
        {
            // A missing Step element leaves Step untouched rather than setting it to null, so
            // whatever the object already holds survives the load.
            XElement stepXml = workflowStepInstanceDetailXml.Element(Xml.Step);
            if (stepXml != null)
            {
                workflowStepInstanceDetail.Step = _workflowStepLoader.CreateFromXml(stepXml);
            }

            // ActiveTasks is added to, not replaced, so the collection must already exist on the
            // new object, and loading twice into one object would duplicate its entries.
            XElement tasksXml = workflowStepInstanceDetailXml.Element(Xml.ActiveTasks);
            if (tasksXml != null)
            {
                workflowStepInstanceDetail.ActiveTasks.AddRange(_workflowStepTaskInstanceDetailLoader.CreateListFromXml(tasksXml));
            }
        }

        /// <summary>
        /// Creates the xml.
        /// </summary>
        /// <param name="workflowStepInstanceDetail">The WorkflowStepInstanceDetail object to create xml from.</param>
        /// <param name="workflowStepInstanceDetailXml">The newly created xml.</param>
        protected override void createXml(WorkflowStepInstanceDetail workflowStepInstanceDetail, XElement workflowStepInstanceDetailXml)
        {
            // A null Step writes no Step element, and reading that XML back leaves Step as it was,
            // which keeps the round trip symmetric.
            if (workflowStepInstanceDetail.Step != null)
            {
                workflowStepInstanceDetailXml.Add(_workflowStepLoader.CreateXml(workflowStepInstanceDetail.Step));
            }

            // An empty task list writes no ActiveTasks element, so on reading back an empty list
            // and a missing list look the same.
            if (workflowStepInstanceDetail.ActiveTasks != null &&
                workflowStepInstanceDetail.ActiveTasks.Any())
            {
                // The list element is named ActiveTasks explicitly so that createFromXml finds it
                // under Xml.ActiveTasks.
                workflowStepInstanceDetailXml.Add(_workflowStepTaskInstanceDetailLoader.CreateListXml(workflowStepInstanceDetail.ActiveTasks, Xml.ActiveTasks));
            }
        }

        /// <summary>
        /// The xml elements used when generating xml.
        /// </summary>
        public static class Xml
        {
            /// <summary>
            /// WorkflowStepInstanceDetail xml element.
            /// </summary>
            public const string WorkflowStepInstanceDetail = "WorkflowStepInstanceDetail";

            /// <summary>
            /// WorkflowStepInstanceDetails xml element.
            /// </summary>
            public const string WorkflowStepInstanceDetails = "WorkflowStepInstanceDetails";

            /// <summary>
            /// Step xml element.
            /// </summary>
            public const string Step = "Step";

            /// <summary>
            /// ActiveTasks xml element.
            /// </summary>
            public const string ActiveTasks = "ActiveTasks";
        }
    }
}
