/*
 * Converts a WorkflowRequest (a queue id plus an optional workflow context and an optional
 * workflow form) to and from XML. The session given at construction is passed on to the
 * WorkflowFormLoader created for the form, while the context loader is created without one. Nested
 * loaders are new on each call.
 */
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.workflow.loader
{
    public class WorkflowRequestLoader : LoaderBase<WorkflowRequest>
    {
        public WorkflowRequestLoader(SessionInstance session)
            :
                base("WorkflowRequest",
                     "WorkflowRequests",
                     session)
        {
        }

        protected override void createFromXml(XElement workflowRequestXml,
                                              WorkflowRequest workflowRequest)
        {
            // QueueId is read with GetLong and written back with SetValue under the same name.
            workflowRequest.QueueId = workflowRequestXml.GetLong("QueueId");

            var workflowContextXml
                = workflowRequestXml.Element("WorkflowContext");
            
            if (null != workflowContextXml)
            {
                // WorkflowContextLoader.CreateXml without a name writes "WorkflowContext", so this
                // element is written and read under the same name.
                workflowRequest.WorkflowContext
                    = new WorkflowContextLoader()
                          .CreateFromXml(workflowContextXml);
            }

            var workflowFormXml
                = workflowRequestXml.Element("WorkflowForm");

            if (null != workflowFormXml)
            {
                // Session is passed on so that the form loader's EntityLoader has it for the Data
                // entity.
                workflowRequest.WorkflowForm
                    = new WorkflowFormLoader(Session)
                          .CreateFromXml(workflowFormXml);
            }
        }

        protected override void createXml(WorkflowRequest workflowRequest, 
                                          XElement workflowRequestXml)
        {
            workflowRequestXml
                .SetValue("QueueId", 
                          workflowRequest.QueueId);

            if (null != workflowRequest.WorkflowContext)
            {
                var workflowContextXml
                    = new WorkflowContextLoader()
                          .CreateXml(workflowRequest.WorkflowContext);

                workflowRequestXml.Add(workflowContextXml);
            }
            
            if (null != workflowRequest.WorkflowForm)
            {
                // No element name is passed here, so the form loader's own naming decides the
                // element. createFromXml expects "WorkflowForm".
                var workflowFormXml
                    = new WorkflowFormLoader(Session)
                          .CreateXml(workflowRequest.WorkflowForm);

                workflowRequestXml.Add(workflowFormXml);
            }
        }
    }
}
