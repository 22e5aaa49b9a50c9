/*
 * Converts a WorkflowTrigger to and from XML through the LoaderBase hooks. The fields are its
 * names, the workflow step, the trigger type and action as enum strings, the entity definition
 * name, a not-met message, and an optional Where list of conditions handled by ConditionalLoader.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.condition.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.configuration.loader
{
    public class WorkflowTriggerLoader : LoaderBase<WorkflowTrigger>
    {
        public WorkflowTriggerLoader() : base("WorkflowTrigger", "WorkflowTriggers") { }

        protected override void createFromXml(XElement workflowTriggerXml, WorkflowTrigger workflowTrigger)
        {
            workflowTrigger.Name = workflowTriggerXml.GetString("Name");
            workflowTrigger.WorkflowName = workflowTriggerXml.GetString("WorkflowName");
            workflowTrigger.WorkflowStepName = workflowTriggerXml.GetString("WorkflowStepName");
            // TriggerType.New and TriggerActionType.Save are passed to Parse as the defaults for
            // these two reads.
            workflowTrigger.TriggerType = EnumHelper<TriggerType>.Parse(workflowTriggerXml.GetString("TriggerType"), TriggerType.New);
            workflowTrigger.TriggerAction = EnumHelper<TriggerActionType>.Parse(workflowTriggerXml.GetString("TriggerAction"), TriggerActionType.Save);
            workflowTrigger.EntityDefName = workflowTriggerXml.GetString("EntityDefName");
            workflowTrigger.NotMetMessage = workflowTriggerXml.GetString("NotMetMessage");
            // Without a Where element, Where keeps the value the trigger already had.
            if (workflowTriggerXml.Element("Where") != null)
            {
                var conditionLoader = new ConditionalLoader();
                workflowTrigger.Where = conditionLoader.CreateListFromXml(workflowTriggerXml.Element("Where"));
            }
        }

        protected override void createXml(WorkflowTrigger workflowTrigger, XElement workflowTriggerXml)
        {
            // Writing changes the trigger itself: an empty name is replaced with a new GUID
            // string. The object keeps that name, so later writes reuse it instead of producing a
            // new one each time.
            if (string.IsNullOrEmpty(workflowTrigger.Name))
            {
                workflowTrigger.Name = Guid.NewGuid().ToString();
            }
            workflowTriggerXml.SetValue("Name", workflowTrigger.Name);
            workflowTriggerXml.SetValue("WorkflowName", workflowTrigger.WorkflowName);
            workflowTriggerXml.SetValue("WorkflowStepName", workflowTrigger.WorkflowStepName);
            workflowTriggerXml.SetValue("TriggerType", EnumHelper<TriggerType>.ToString(workflowTrigger.TriggerType));
            workflowTriggerXml.SetValue("TriggerAction", EnumHelper<TriggerActionType>.ToString(workflowTrigger.TriggerAction));
            workflowTriggerXml.SetValue("EntityDefName", workflowTrigger.EntityDefName);
            workflowTriggerXml.SetValue("NotMetMessage", workflowTrigger.NotMetMessage);
            // A null or empty Where list writes no element; a non-empty list is written under the
            // name Where so that createFromXml finds it again.
            if (workflowTrigger.Where != null && workflowTrigger.Where.Count > 0)
            {
                var conditionLoader = new ConditionalLoader();
                workflowTriggerXml.Add(conditionLoader.CreateXmlFromList(workflowTrigger.Where, "Where"));
            }
        }
    }
}
