using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.workflow.loader
{
    /// <summary>
    /// For loading WorkflowStepTasks from XML.
    /// </summary>
    public class WorkflowStepTaskLoader : LoaderBase<WorkflowStepTask>
    {
        /// <summary>
        /// Static nested loaders shared by every instance.
        /// </summary>
        private static WorkflowParticipantLoader _workflowParticipantLoader;
        private static EntityKeyLoader _entityKeyLoader; 

        static WorkflowStepTaskLoader()
        {
            _workflowParticipantLoader = new WorkflowParticipantLoader();
            _entityKeyLoader = new EntityKeyLoader();
        }
        /// <summary>
        ///Constructor
        /// </summary>
        public WorkflowStepTaskLoader()
            : base("WorkflowStepTask", "WorkflowStepTasks")
        {
        }

        /// <summary>
        /// Creates a WorkflowStepTask object from xml.
        /// </summary>
        /// <param name="workflowStepTaskXml">The xml.</param>
        /// <param name="workflowStepTask">An uninitialized WorkflowStepTask object.</param>
        protected override void createFromXml(XElement workflowStepTaskXml, WorkflowStepTask workflowStepTask)
        {
            // A missing Key leaves Key unchanged.
            XElement keyXml = workflowStepTaskXml.Element(Xml.Key);
            if (keyXml != null)
            {
                workflowStepTask.Key = _entityKeyLoader.CreateFromXml(keyXml);
            }

            XElement participantsXml = workflowStepTaskXml.Element(Xml.Participants);
            if (participantsXml != null)
            {
                // Appends to the existing Participants collection, which must be non-null.
                workflowStepTask.Participants.AddRange(_workflowParticipantLoader.CreateListFromXml(participantsXml));
            }

            // A missing Mode element falls back to WorkflowParticipantMode.Default.
            workflowStepTask.ParticipantMode = workflowStepTaskXml.GetEnum<WorkflowParticipantMode>(Xml.Mode, WorkflowParticipantMode.Default);
        }

        /// <summary>
        /// Creates a WorkflowStepTask xml from a WorkflowStepTask object.
        /// </summary>
        /// <param name="workflowStepTask">The WorkflowStepTask object.</param>
        /// <param name="workflowStepTaskXml">The newly created WorkflowStepTask xml.</param>
        protected override void createXml(WorkflowStepTask workflowStepTask, XElement workflowStepTaskXml)
        {
            if (workflowStepTask.Key != null)
            {
                workflowStepTaskXml.Add(_entityKeyLoader.CreateXml(workflowStepTask.Key));
            }

            if (workflowStepTask.Participants != null &&
                workflowStepTask.Participants.Any())
            {
                workflowStepTaskXml.Add(_workflowParticipantLoader.CreateListXml(workflowStepTask.Participants, Xml.Participants));
            }

            // The Default mode is the omitted default here, so it is not written, and GetEnum
            // restores it on read.
            workflowStepTaskXml.SetValue(Xml.Mode, workflowStepTask.ParticipantMode, WorkflowParticipantMode.Default);
        }

        /// <summary>
        /// The xml elements used when generating xml.
        /// </summary>
        public static class Xml
        {
            /// <summary>
            /// WorkflowStepTask element.
            /// </summary>
            public const string WorkflowStepTask = "WorkflowStepTask";

            /// <summary>
            /// WorkflowStepTasks element.
            /// </summary>
            public const string WorkflowStepTasks = "WorkflowStepTasks";

            /// <summary>
            /// Key element.
            /// </summary>
            public const string Key = "Key";

            /// <summary>
            /// Participants element.
            /// </summary>
            public const string Participants = "Participants";

            /// <summary>
            /// Mode element.
            /// </summary>
            public const string Mode = "Mode";
        }
    }
}
