/*
 * Wraps one optional WorkflowParticipant in a "WorkflowParticipantInstanceDetail" element under a
 * "Participant" child. The participant itself goes to a WorkflowParticipantLoader shared through a
 * static field.
 */
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.workflow.loader
{
    public class WorkflowParticipantInstanceDetailLoader : LoaderBase<WorkflowParticipantInstanceDetail>
    {
        public static class Xml
        {
            public const string WorkflowParticipantInstanceDetail = "WorkflowParticipantInstanceDetail";
            public const string WorkflowParticipantInstanceDetails = "WorkflowParticipantInstanceDetails";
            public const string Participant = "Participant";
        }

        private static readonly WorkflowParticipantLoader _workflowParticipantLoader;
        
        /// <summary>
        /// The static constructor creates the shared participant loader once, before the type is
        /// first used.
        /// </summary>
        static WorkflowParticipantInstanceDetailLoader()
        {
            _workflowParticipantLoader
                = new WorkflowParticipantLoader();
        }
        
        public WorkflowParticipantInstanceDetailLoader()
            : 
                base("WorkflowParticipantInstanceDetail",
                     "WorkflowParticipantInstanceDetails")
        {
            
        }

        protected override void createFromXml(XElement detailXml,
                                              WorkflowParticipantInstanceDetail detail)
        {
            // Without a Participant child, the detail's Participant keeps whatever value it
            // already had.
            var participantXml
                = detailXml.Element("Participant");

            if (null != participantXml)
            {
                detail.Participant
                    = _workflowParticipantLoader.CreateFromXml(participantXml);
            }
        }

        protected override void createXml(WorkflowParticipantInstanceDetail detail, 
                                          XElement detailXml)
        {
            // A null Participant adds no child, leaving the detail element without content from
            // this method.
            if (null != detail.Participant)
            {
                // Passing "Participant" as the name produces the element that createFromXml reads
                // back.
                detailXml
                    .Add(_workflowParticipantLoader
                             .CreateXml(detail.Participant,
                                        "Participant"));
            }
        }
    }
}
