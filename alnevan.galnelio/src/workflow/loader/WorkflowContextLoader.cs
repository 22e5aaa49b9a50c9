/*
 * Reads and writes a WorkflowContext as an XML element. The element holds an optional Action, a
 * DomainShareId, an optional Participant, an optional Workflow instance and a StepName, and list
 * forms are wrapped in WorkflowContexts. The action and the workflow instance are written inline
 * with only some of their fields. The participant and the instance key go through
 * WorkflowParticipantLoader and EntityKeyLoader. CreateXml leaves out empty optional parts, and
 * CreateFromXml checks for each of them before reading.
 */
namespace alnevan.galnelio.workflow.loader
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using utility;
    using entity;
    using entity.loader;

    public class WorkflowContextLoader
    {
        public WorkflowContext CreateFromXml(XElement workflowContextXml)
        {
            var workflowContext = new WorkflowContext();

            XElement actionXml = workflowContextXml.Element("Action");
            if (actionXml != null)
            {
                // Only Name and IsRecall are read for the action, so every other WorkflowAction
                // field keeps its initializer value.
                workflowContext.Action = new WorkflowAction()
                {
                    Name = actionXml.GetString("Name"),
                    IsRecall = actionXml.GetBool("IsRecall"),
                };
            }
            workflowContext.DomainShareId = workflowContextXml.GetString("DomainShareId");

            XElement participantXml = workflowContextXml.Element("Participant");
            if (participantXml != null)
            {
                var participantLoader = new WorkflowParticipantLoader();
                workflowContext.Participant = participantLoader.CreateFromXml(participantXml);
            }

            XElement workflowInstanceXml = workflowContextXml.Element("Workflow");
            if (workflowInstanceXml != null)
            {
                var workflowInstance = new Workflow
                {
                    Name = workflowInstanceXml.GetString("Name"),
                };

                var keyLoader = new EntityKeyLoader();
                XElement keyXml = workflowInstanceXml.Element("Key");
                // A Workflow element with no Key child still gets a fresh EntityKey, so the loaded
                // instance always has a key object.
                workflowInstance.Key = keyXml != null ? keyLoader.CreateFromXml(keyXml) : new EntityKey();

                // DomainKey is taken from the child element's text directly, which matches how
                // CreateXml writes it as a child element with a Value.
                var domainKeyXml = workflowInstanceXml.Element("DomainKey");
                if (domainKeyXml != null)
                {
                    workflowInstance.DomainKey = domainKeyXml.Value;
                }

                workflowContext.WorkflowInstance = workflowInstance;
            }
            // StepName is read last, without a presence check, in the same way as DomainShareId.
            workflowContext.StepName = workflowContextXml.GetString("StepName");

            return workflowContext;
        }

        /// <summary>
        /// Action, Participant and WorkflowInstance are written only when they are non-null, and
        /// DomainShareId only when it is non-empty.
        /// </summary>
        public XElement CreateXml(WorkflowContext workflowContext)
        {
            var workflowContextXml = new XElement("WorkflowContext");

            if (workflowContext.Action != null)
            {
                var actionXml = new XElement("Action");
                actionXml.SetValue("Name", workflowContext.Action.Name);
                // IsRecall is passed with false as its default value, the same pairing that
                // WorkflowActionLoader uses.
                actionXml.SetValue("IsRecall", workflowContext.Action.IsRecall, false);
                workflowContextXml.Add(actionXml);
            }

            // A null or empty DomainShareId writes nothing, so after reading back both cases look
            // like a missing value.
            if (!string.IsNullOrEmpty(workflowContext.DomainShareId))
            {
                workflowContextXml.SetValue("DomainShareId", workflowContext.DomainShareId);
            }

            if (workflowContext.Participant != null)
            {
                var participantLoader = new WorkflowParticipantLoader();
                workflowContextXml.Add(participantLoader.CreateXml(workflowContext.Participant));
            }

            if (workflowContext.WorkflowInstance != null)
            {
                XElement workflowInstanceXml = new XElement("Workflow");

                // Each of the three parts of the Workflow element is optional. A missing Key is
                // replaced by a fresh EntityKey on reading.
                if (!string.IsNullOrEmpty(workflowContext.WorkflowInstance.Name))
                {
                    workflowInstanceXml.SetValue("Name", workflowContext.WorkflowInstance.Name);
                }

                if (workflowContext.WorkflowInstance.Key != null)
                {
                    var workflowKeyLoader = new EntityKeyLoader();
                    workflowInstanceXml.Add(workflowKeyLoader.CreateXml(workflowContext.WorkflowInstance.Key));
                }

                if (!string.IsNullOrEmpty(workflowContext.WorkflowInstance.DomainKey))
                {
                    var domainKeyXml = new XElement("DomainKey") { Value = workflowContext.WorkflowInstance.DomainKey };
                    workflowInstanceXml.Add(domainKeyXml);
                }

                workflowContextXml.Add(workflowInstanceXml);
            }

            // StepName is passed to SetValue with no emptiness check, unlike DomainShareId.
            workflowContextXml.SetValue("StepName", workflowContext.StepName);

            return workflowContextXml;
        }

        public XElement CreateListXml(IEnumerable<WorkflowContext> workflowContexts)
        {
            // The XElement constructor enumerates the lazy Select at once, so every context is
            // written during this call.
            return new XElement("WorkflowContexts", workflowContexts.Select(CreateXml));
        }

        public List<WorkflowContext> CreateListFromXml(XElement workflowContextsXml)
        {
            // Reads only the direct WorkflowContext children of the given element.
            return workflowContextsXml.Elements("WorkflowContext").ToList(CreateFromXml);
        }
    }
}
