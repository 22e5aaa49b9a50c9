using System.Collections.Generic;
using alnevan.galnelio.app;
using alnevan.galnelio.group;
using alnevan.galnelio.hub.definition.legacy;
using alnevan.galnelio.property;
using alnevan.galnelio.script;
using alnevan.galnelio.workflow.migration;

namespace alnevan.galnelio.workflow
{
    /// <summary>
    /// Represents the definition of a step of an XWF workflow definition.
    /// </summary>
    public class WorkflowStepDef
    {
        private string _name;
        private string _label;
        private string _description;
        private string _defaultView;
        private List<WorkflowEvent> _events;
        private List<Group> _groups;
        private List<AppRole> _roles;
        private List<LegacyHubCommand> _commands;
        private ScriptSettings _platformScript;
        private WorkflowStepDefMigration _stepMigration;

        /// <summary>
        /// Gets or sets the name of the <see cref="WorkflowStepDef"/>.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Gets or sets the label of the <see cref="WorkflowStepDef"/>.
        /// </summary>
        public string Label
        {
            get { return _label; }
            set { _label = value; }
        }

        /// <summary>
        /// Gets or sets the description of the <see cref="WorkflowStepDef"/>.
        /// </summary>
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        /// <summary>
        /// Gets or sets the name of the default view of the <see cref="WorkflowStepDef"/>.
        /// </summary>
        public string DefaultView
        {
            get { return _defaultView; }
            set { _defaultView = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="WorkflowEvent"/> collection of the <see cref="WorkflowStepDef"/>.
        /// </summary>
        public List<WorkflowEvent> Events
        {
            get { return _events; }
            set { _events = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="Group"/> collection of the <see cref="WorkflowStepDef"/>.
        /// </summary>
        public List<Group> Groups
        {
            get { return _groups; }
            set { _groups = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="AppRole"/> collection of the <see cref="WorkflowStepDef"/>.
        /// </summary>
        public List<AppRole> Roles
        {
            get { return _roles; }
            set { _roles = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="LegacyHubCommand"/> collection of the <see cref="WorkflowStepDef"/>.
        /// </summary>
        public List<LegacyHubCommand> Commands
        {
            get { return _commands; }
            set { _commands = value; }
        }

        /// <summary>
        /// Gets or sets the platform script of the <see cref="WorkflowStepDef"/>.
        /// </summary>
        public ScriptSettings PlatformScript
        {
            get { return _platformScript; }
            set { _platformScript = value; }
        }

        /// <summary>
        /// Gets or sets the migration settings of the <see cref="WorkflowStepDef"/>.
        /// </summary>
        public WorkflowStepDefMigration StepMigration
        {
            get { return _stepMigration; }
            set { _stepMigration = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WorkflowStepDef"/> class.
        /// </summary>
        public WorkflowStepDef()
        {
            Events = new List<WorkflowEvent>();
            Groups = new List<Group>();
            Roles = new List<AppRole>();
            Commands = new List<LegacyHubCommand>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WorkflowStepDef"/> class with copy of a <see cref="WorkflowStepDef"/> instance.
        /// </summary>
        /// <param name="workflowStepDef"><see cref="WorkflowStepDef"/></param>
        /// <param name="copyKeys">Should copy of <see cref="EntityKey"/> be made.</param>
        public WorkflowStepDef(WorkflowStepDef workflowStepDef, bool copyKeys)
            : this()
        {
            Name = workflowStepDef.Name;
            Label = workflowStepDef.Label;
            Description = workflowStepDef.Description;
            DefaultView = workflowStepDef.DefaultView;

            if (workflowStepDef.Events != null)
            {
                foreach (WorkflowEvent workflowEvent in workflowStepDef.Events)
                {
                    Events.Add(new WorkflowEvent(workflowEvent, copyKeys));
                }
            }

            if (workflowStepDef.Groups != null)
            {
                foreach (Group group in workflowStepDef.Groups)
                {
                    Groups.Add(new Group(group, copyKeys));
                }
            }

            if (workflowStepDef.Roles != null)
            {
                foreach (AppRole role in workflowStepDef.Roles)
                {
                    Roles.Add(new AppRole(role));
                }
            }

            if (workflowStepDef.Commands != null)
            {
                foreach (LegacyHubCommand command in workflowStepDef.Commands)
                {
                    Commands.Add(new LegacyHubCommand(command));
                }
            }

            if (workflowStepDef.PlatformScript != null)
            {
                PlatformScript = new ScriptSettings(workflowStepDef.PlatformScript);
            }

            if (workflowStepDef.StepMigration != null)
            {
                StepMigration = new WorkflowStepDefMigration(new PropertyCollection(workflowStepDef.StepMigration.Properties));
            }
        }
    }
}
