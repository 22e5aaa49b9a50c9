/*
 * Converts a WorkflowResult to and from XML: the current step name, the queue status, the next
 * queue id, and an optional list of error messages handled by an ErrorMessageLoader under
 * "Errors". Errors are written only when the list has entries.
 */
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.message.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.workflow.loader
{
    public class WorkflowResultLoader : LoaderBase<WorkflowResult>
    {
        public WorkflowResultLoader()
            : 
                base("WorkflowResult",
                     "WorkflowResults")
        {
        
        }

        protected override void createFromXml(XElement workflowResultXml,
                                              WorkflowResult workflowResult)
        {
            workflowResult.CurrentStepName
                = workflowResultXml.GetString("CurrentStepName");

            // Unknown is the fallback given to GetEnum, and the same value is given to SetValue in
            // createXml, so both directions share one default.
            workflowResult.QueueStatus
                = workflowResultXml.GetEnum("QueueStatus",
                                            WorkflowRequestQueueStatus.Unknown);

            workflowResult.NextQueueId
                = workflowResultXml.GetLong("NextQueueId");

            var errorsXml
                = workflowResultXml.Element("Errors");

            if (null != errorsXml)
            {
                var errorMessageLoader
                    = new ErrorMessageLoader();

                // A present Errors element replaces the list. When the element is absent, Errors
                // keeps its prior value, which is also what an empty list written by createXml
                // reads back as.
                workflowResult.Errors
                    = errorMessageLoader.CreateListFromXml(errorsXml).ToList();
            }
        }

        protected override void createXml(WorkflowResult workflowResult, 
                                          XElement workflowResultXml)
        {
            workflowResultXml.SetValue("CurrentStepName", 
                                       workflowResult.CurrentStepName);

            workflowResultXml.SetValue("QueueStatus", 
                                       workflowResult.QueueStatus,
                                       WorkflowRequestQueueStatus.Unknown);

            workflowResultXml.SetValue("NextQueueId", 
                                       workflowResult.NextQueueId);

            if (workflowResult.Errors != null
                && workflowResult.Errors.Any())
            {
                var errorMessageLoader
                    = new ErrorMessageLoader();

                // The wrapper name "Errors" is passed explicitly so that it matches the lookup in
                // createFromXml.
                workflowResultXml
                    .Add(errorMessageLoader
                             .CreateListXml(workflowResult.Errors,
                                            "Errors"));
            }
        }
    }
}
