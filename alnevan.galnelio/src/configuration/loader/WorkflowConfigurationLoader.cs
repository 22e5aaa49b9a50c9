/*
 * Converts a WorkflowConfiguration to and from a WorkflowConfiguration element without a loader
 * base class. CreateXml therefore builds the root element itself, and CreateFromXml reads any
 * element given to it without checking its name. Scalar settings are plain child values and the
 * key goes through EntityKeyLoader. Each default workflow per entity definition goes through
 * DefaultEntityDefWorkflowLoader inside a DefaultEntityDefWorkflows wrapper.
 */
using System.Xml.Linq;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.configuration.loader
{
    /// <summary>
    /// WorkflowConfigurationLoader
    /// </summary>
    public class WorkflowConfigurationLoader {
        public WorkflowConfiguration CreateFromXml(XElement workflowConfigXml)
        {
            var result = new WorkflowConfiguration();

            var entityKeyXml = workflowConfigXml.Element("Key");
            if (entityKeyXml != null)
            {
                var entityKeyLoader = new EntityKeyLoader();
                result.Key = entityKeyLoader.CreateFromXml(entityKeyXml);
            }
            // This check also covers a Key element for which EntityKeyLoader returns null, so the
            // result always carries a key.
            if (result.Key == null)
            {
                result.Key = new EntityKey();
            }

            result.AppName = workflowConfigXml.GetString("AppName");
            result.ListName = workflowConfigXml.GetString("ListName");
            result.IsEnabled = workflowConfigXml.GetBool("IsEnabled");
            result.DefaultWorkflow = workflowConfigXml.GetString("DefaultWorkflow");
            result.PartitionDataExists = workflowConfigXml.GetBool("PartitionDataExists");

            var defaultEntityDefWorkflowsXml = workflowConfigXml.Element("DefaultEntityDefWorkflows");
            if (defaultEntityDefWorkflowsXml != null)
            {
                var defaultEntityDefWorkflowLoader = new DefaultEntityDefWorkflowLoader();
                // Only DefaultEntityDefWorkflow children of the wrapper are read, and each is
                // appended to the existing list in document order.
                foreach (var xml in defaultEntityDefWorkflowsXml.Elements("DefaultEntityDefWorkflow"))
                {
                    var defaultEntityDefWorkflow = defaultEntityDefWorkflowLoader.CreateFromXml(xml);
                    result.DefaultEntityDefWorkflows.Add(defaultEntityDefWorkflow);
                }
            }

            return result;
        }


        /// <summary>
        /// The root is always named WorkflowConfiguration, and every scalar is written even when
        /// unset; how empty strings or false values are stored is left to SetValue.
        /// </summary>
        public XElement CreateXml(WorkflowConfiguration workflowConfig)
        {
            XElement workflowConfigXml = new XElement("WorkflowConfiguration");
            
            workflowConfigXml.SetValue("AppName", workflowConfig.AppName);
            workflowConfigXml.SetValue("ListName", workflowConfig.ListName);
            workflowConfigXml.SetValue("IsEnabled", workflowConfig.IsEnabled);
            workflowConfigXml.SetValue("DefaultWorkflow", workflowConfig.DefaultWorkflow);
            workflowConfigXml.SetValue("PartitionDataExists", workflowConfig.PartitionDataExists);

            // CreateFromXml looks up Key by name, so placing it after the scalar values does not
            // affect loading.
            var EntityKeyXml = new EntityKeyLoader().CreateXml(workflowConfig.Key);
            workflowConfigXml.Add(EntityKeyXml);

            // A null or empty list writes no wrapper element, and reading a configuration without
            // one adds nothing to the list.
            if(workflowConfig.DefaultEntityDefWorkflows != null && workflowConfig.DefaultEntityDefWorkflows.Count > 0)
            {
                var defaultEntityDefWorkflowsXml = new XElement("DefaultEntityDefWorkflows");
                var defaultEntityDefWorkflowLoader = new DefaultEntityDefWorkflowLoader();
                foreach (var defaultEntityDefworkflow in workflowConfig.DefaultEntityDefWorkflows)
                {
                    var defaultEntityDefWorkflowXml = defaultEntityDefWorkflowLoader.CreateXml(defaultEntityDefworkflow);
                    defaultEntityDefWorkflowsXml.Add(defaultEntityDefWorkflowXml);
                }
                workflowConfigXml.Add(defaultEntityDefWorkflowsXml);
            }

            return workflowConfigXml;
        }

    }
}
