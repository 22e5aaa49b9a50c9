/*
 * Maps a DefaultEntityDefWorkflow to and from a DefaultEntityDefWorkflow XML element. The entity
 * definition name, workflow definition name and workflow action are each read with GetString and
 * written with SetValue under the same name, so the two methods mirror each other field for field.
 */
using System.Text;
using alnevan.galnelio.utility;
using System.Xml.Linq;
using alnevan.galnelio.loader;

namespace alnevan.galnelio.configuration.loader
{
    public class DefaultEntityDefWorkflowLoader
    {
        public DefaultEntityDefWorkflow CreateFromXml(XElement defaultEntityDefWorkflowXml)
        {
            // The object initializer applies no checks, so each property gets whatever GetString
            // returns for its child.
            return new DefaultEntityDefWorkflow()
                       {
                           EntityDefName = defaultEntityDefWorkflowXml.GetString("EntityDefName"),
                           WorkflowDefName = defaultEntityDefWorkflowXml.GetString("WorkflowDefName"),
                           WorkflowActionToExecute = defaultEntityDefWorkflowXml.GetString("WorkflowActionToExecute")
                       };
        }
        

        public XElement CreateXml(DefaultEntityDefWorkflow defaultEntityDefWorkflow)
        {
            XElement workflowXml = new XElement("DefaultEntityDefWorkflow");
            workflowXml.SetValue("EntityDefName", defaultEntityDefWorkflow.EntityDefName);
            workflowXml.SetValue("WorkflowDefName", defaultEntityDefWorkflow.WorkflowDefName);
            workflowXml.SetValue("WorkflowActionToExecute", defaultEntityDefWorkflow.WorkflowActionToExecute);

            return workflowXml;
        }
    }
}
