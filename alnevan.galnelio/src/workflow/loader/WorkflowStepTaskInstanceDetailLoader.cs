using alnevan.galnelio.loader;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace alnevan.galnelio.workflow.loader
{
    /// <summary>
    /// For loading WorkflowStepTaskInstanceDetails from XML.
    /// </summary>
    public class WorkflowStepTaskInstanceDetailLoader : LoaderBase<WorkflowStepTaskInstanceDetail>
    {
        /// <summary>
        /// Static shared loaders, built once when the type is first used.
        /// </summary>
        private static WorkflowStepTaskLoader _workflowStepTaskLoader;
        private static WorkflowParticipantInstanceDetailLoader _workflowParticipantsInstanceDetailLoader;

        static WorkflowStepTaskInstanceDetailLoader()
        {
            _workflowStepTaskLoader = new WorkflowStepTaskLoader();
            _workflowParticipantsInstanceDetailLoader = new WorkflowParticipantInstanceDetailLoader();
        }
        /// <summary>
        ///Constructor
        /// </summary>
        public WorkflowStepTaskInstanceDetailLoader()
            : base("WorkflowStepTaskInstanceDetail", "WorkflowStepTaskInstanceDetails")
        {
        }

        /// <summary>
        /// Creates a WorkflowStepTaskInstanceDetail object from xml.
        /// </summary>
        /// <param name="detailXml">The xml.</param>
        /// <param name="detail">An uninitialized WorkflowStepTaskInstanceDetail object.</param>
        protected override void createFromXml(XElement detailXml, WorkflowStepTaskInstanceDetail detail)
        {
            // A missing StepTask element leaves StepTask unchanged.
            XElement taskXml = detailXml.Element(Xml.StepTask);
            if (taskXml != null)
            {
                detail.StepTask = _workflowStepTaskLoader.CreateFromXml(taskXml);
            }

            XElement participantsXml = detailXml.Element(Xml.ActiveParticipants);
            if (participantsXml != null)
            {
                // This appends to an existing ActiveParticipants collection, which must be
                // non-null on the new object; loading twice duplicates entries.
                detail.ActiveParticipants.AddRange(_workflowParticipantsInstanceDetailLoader.CreateListFromXml(participantsXml));
            }
        }

        /// <summary>
        /// Creates WorkflowStepTaskInstanceDetail xml from a WorkflowStepTaskInstanceDetail object.
        /// </summary>
        /// <param name="detail">The WorkflowStepTaskInstanceDetail object.</param>
        /// <param name="detailXml">The newly created WorkflowStepTaskInstanceDetail xml.</param>
        protected override void createXml(WorkflowStepTaskInstanceDetail detail, XElement detailXml)
        {
            if (detail.StepTask != null)
            {
                // Written under Xml.StepTask, the name createFromXml looks for.
                detailXml.Add(_workflowStepTaskLoader.CreateXml(detail.StepTask, Xml.StepTask));
            }

            // An empty participant list writes no element, so it reads back the same as a missing
            // list.
            if (detail.ActiveParticipants != null &&
                detail.ActiveParticipants.Any())
            {
                // The element name is passed explicitly so it matches Xml.ActiveParticipants on
                // read.
                detailXml.Add(_workflowParticipantsInstanceDetailLoader.CreateListXml(detail.ActiveParticipants, Xml.ActiveParticipants));
            }
        }

        /// <summary>
        /// The xml elements used when generating xml.
        /// </summary>
        public static class Xml
        {
            /// <summary>
            /// WorkflowStepTaskInstanceDetail element.
            /// </summary>
            public const string WorkflowStepTaskInstanceDetail = "WorkflowStepTaskInstanceDetail";

            /// <summary>
            /// WorkflowStepTaskInstanceDetails element.
            /// </summary>
            public const string WorkflowStepTaskInstanceDetails = "WorkflowStepTaskInstanceDetails";

            /// <summary>
            /// StepTask element.
            /// </summary>
            public const string StepTask = "StepTask";

            /// <summary>
            /// ActiveParticipants element.
            /// </summary>
            public const string ActiveParticipants = "ActiveParticipants";
        }
    }
}
