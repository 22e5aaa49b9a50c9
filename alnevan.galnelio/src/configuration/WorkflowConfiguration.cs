using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.configuration
{
    /// <summary>
    /// Workflow settings of an app list: whether workflow is on, the default workflow and the
    /// default workflow per entity definition.
    /// </summary>
    public class WorkflowConfiguration
    {
        public EntityKey Key { get; set; }

        public string AppName { get; set; }

        public string ListName { get; set; }

        public bool IsEnabled { get; set; }

        public string DefaultWorkflow { get; set; }

        public bool PartitionDataExists { get; set; }

        public List<DefaultEntityDefWorkflow> DefaultEntityDefWorkflows { get; set; }

        public WorkflowConfiguration()
        {
            Key = new EntityKey();
            DefaultEntityDefWorkflows = new List<DefaultEntityDefWorkflow>();
        }

        /// <summary>
        /// Copy constructor; the key is copied only when copyKeys is true.
        /// </summary>
        public WorkflowConfiguration(WorkflowConfiguration workflowConfiguration, bool copyKeys)
        {
            Key = copyKeys && workflowConfiguration.Key != null ? new EntityKey(workflowConfiguration.Key) : new EntityKey();
            AppName = workflowConfiguration.AppName;
            ListName = workflowConfiguration.ListName;
            IsEnabled = workflowConfiguration.IsEnabled;
            DefaultWorkflow = workflowConfiguration.DefaultWorkflow;
            PartitionDataExists = workflowConfiguration.PartitionDataExists;
            DefaultEntityDefWorkflows = workflowConfiguration.DefaultEntityDefWorkflows == null
                ? new List<DefaultEntityDefWorkflow>()
                : workflowConfiguration.DefaultEntityDefWorkflows.Select(w => new DefaultEntityDefWorkflow(w)).ToList();
        }
    }
}
