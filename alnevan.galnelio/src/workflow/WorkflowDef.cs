using System.Collections.Generic;
using alnevan.galnelio.app;
using alnevan.galnelio.appresource;
using alnevan.galnelio.common;
using alnevan.galnelio.configuration;
using alnevan.galnelio.hub.definition.legacy;
using alnevan.galnelio.loader;
using alnevan.galnelio.property;
using alnevan.galnelio.script;
using alnevan.galnelio.workflow.loader;
using alnevan.galnelio.workflow.migration;

namespace alnevan.galnelio.workflow
{
    /// <summary>
    /// Represents an XWF workflow definition: its steps, the transitions between them, its
    /// actions, maintenance views, triggers, script and resources.
    /// </summary>
    [Loader(typeof(WorkflowDefLoader))]
    public class WorkflowDef : AppResourceBase
    {
        private string _appName;
        private string _description;
        private string _label;
        private string _documentEntityDef;
        private string _startActionLabel;
        private string _version;
        private string _sourceEntityDef;
        private string _defaultView;
        private WorkflowKind _kind;
        private BooleanType _debug;
        private string _inflowEntityDefName;
        private string _inflowStartActionName;
        private List<LegacyHubActor> _actors;
        private List<WorkflowStepDef> _steps;
        private List<WorkflowStepTransition> _stepTransitions;
        private List<WorkflowAction> _actions;
        private List<WorkflowMaintenanceView> _maintenanceViews;
        private List<WorkflowTrigger> _workflowTriggers;
        private ScriptSettings _platformScript;
        private ResourceContainer _resources;
        private WorkflowDefMigration _workflowDefMigration;

        /// <summary>
        /// Gets or sets the name of the app the <see cref="WorkflowDef"/> belongs to.
        /// </summary>
        public string AppName
        {
            get { return _appName; }
            set { _appName = value; }
        }

        /// <summary>
        /// Gets or sets the description of the <see cref="WorkflowDef"/>.
        /// </summary>
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        /// <summary>
        /// Gets or sets the label of the <see cref="WorkflowDef"/>.
        /// </summary>
        public string Label
        {
            get { return _label; }
            set { _label = value; }
        }

        /// <summary>
        /// Gets or sets the name of the entity definition of the workflow's document.
        /// </summary>
        public string DocumentEntityDef
        {
            get { return _documentEntityDef; }
            set { _documentEntityDef = value; }
        }

        /// <summary>
        /// Gets or sets the label of the action that starts the workflow.
        /// </summary>
        public string StartActionLabel
        {
            get { return _startActionLabel; }
            set { _startActionLabel = value; }
        }

        /// <summary>
        /// Gets or sets the version of the <see cref="WorkflowDef"/>.
        /// </summary>
        public string Version
        {
            get { return _version; }
            set { _version = value; }
        }

        /// <summary>
        /// Gets or sets the name of the entity definition the workflow starts from.
        /// </summary>
        public string SourceEntityDef
        {
            get { return _sourceEntityDef; }
            set { _sourceEntityDef = value; }
        }

        /// <summary>
        /// Gets or sets the name of the default view of the <see cref="WorkflowDef"/>.
        /// </summary>
        public string DefaultView
        {
            get { return _defaultView; }
            set { _defaultView = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="WorkflowKind"/> of the <see cref="WorkflowDef"/>.
        /// </summary>
        public WorkflowKind Kind
        {
            get { return _kind; }
            set { _kind = value; }
        }

        /// <summary>
        /// Gets or sets whether the workflow runs in debug mode.
        /// </summary>
        public BooleanType Debug
        {
            get { return _debug; }
            set { _debug = value; }
        }

        /// <summary>
        /// Gets or sets the name of the inflow entity definition.
        /// </summary>
        public string InflowEntityDefName
        {
            get { return _inflowEntityDefName; }
            set { _inflowEntityDefName = value; }
        }

        /// <summary>
        /// Gets or sets the name of the action an inflow starts the workflow with.
        /// </summary>
        public string InflowStartActionName
        {
            get { return _inflowStartActionName; }
            set { _inflowStartActionName = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="LegacyHubActor"/> collection of the <see cref="WorkflowDef"/>.
        /// </summary>
        public List<LegacyHubActor> Actors
        {
            get { return _actors; }
            set { _actors = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="WorkflowStepDef"/> collection of the <see cref="WorkflowDef"/>.
        /// </summary>
        public List<WorkflowStepDef> Steps
        {
            get { return _steps; }
            set { _steps = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="WorkflowStepTransition"/> collection of the <see cref="WorkflowDef"/>.
        /// </summary>
        public List<WorkflowStepTransition> StepTransitions
        {
            get { return _stepTransitions; }
            set { _stepTransitions = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="WorkflowAction"/> collection of the <see cref="WorkflowDef"/>.
        /// </summary>
        public List<WorkflowAction> Actions
        {
            get { return _actions; }
            set { _actions = value; }
        }

        /// <summary>
        /// Gets the <see cref="WorkflowMaintenanceView"/> collection of the <see cref="WorkflowDef"/>.
        /// </summary>
        public List<WorkflowMaintenanceView> MaintenanceViews
        {
            get { return _maintenanceViews; }
            set { _maintenanceViews = value; }
        }

        /// <summary>
        /// Gets the <see cref="WorkflowTrigger"/> collection of the <see cref="WorkflowDef"/>.
        /// </summary>
        public List<WorkflowTrigger> WorkflowTriggers
        {
            get { return _workflowTriggers; }
            set { _workflowTriggers = value; }
        }

        /// <summary>
        /// Gets or sets the platform script of the <see cref="WorkflowDef"/>.
        /// </summary>
        public ScriptSettings PlatformScript
        {
            get { return _platformScript; }
            set { _platformScript = value; }
        }

        /// <summary>
        /// Gets or sets the resources of the <see cref="WorkflowDef"/>.
        /// </summary>
        public ResourceContainer Resources
        {
            get { return _resources; }
            set { _resources = value; }
        }

        /// <summary>
        /// Gets or sets the migration settings of the <see cref="WorkflowDef"/>.
        /// </summary>
        public WorkflowDefMigration WorkflowDefMigration
        {
            get { return _workflowDefMigration; }
            set { _workflowDefMigration = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WorkflowDef"/> class.
        /// </summary>
        public WorkflowDef()
        {
            Actors = new List<LegacyHubActor>();
            Steps = new List<WorkflowStepDef>();
            StepTransitions = new List<WorkflowStepTransition>();
            Actions = new List<WorkflowAction>();
            MaintenanceViews = new List<WorkflowMaintenanceView>();
            WorkflowTriggers = new List<WorkflowTrigger>();
            Resources = new ResourceContainer();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WorkflowDef"/> class with copy of a <see cref="WorkflowDef"/> instance.
        /// </summary>
        /// <param name="workflowDef"><see cref="WorkflowDef"/></param>
        /// <param name="copyKeys">Should copy of <see cref="EntityKey"/> be made.</param>
        public WorkflowDef(WorkflowDef workflowDef, bool copyKeys)
            : base(workflowDef)
        {
            AppName = workflowDef.AppName;
            Description = workflowDef.Description;
            Label = workflowDef.Label;
            DocumentEntityDef = workflowDef.DocumentEntityDef;
            StartActionLabel = workflowDef.StartActionLabel;
            Version = workflowDef.Version;
            SourceEntityDef = workflowDef.SourceEntityDef;
            DefaultView = workflowDef.DefaultView;
            Kind = workflowDef.Kind;
            Debug = workflowDef.Debug;
            InflowEntityDefName = workflowDef.InflowEntityDefName;
            InflowStartActionName = workflowDef.InflowStartActionName;

            Actors = new List<LegacyHubActor>();
            if (workflowDef.Actors != null)
            {
                foreach (LegacyHubActor actor in workflowDef.Actors)
                {
                    Actors.Add(new LegacyHubActor(actor));
                }
            }

            Steps = new List<WorkflowStepDef>();
            if (workflowDef.Steps != null)
            {
                foreach (WorkflowStepDef step in workflowDef.Steps)
                {
                    Steps.Add(new WorkflowStepDef(step, copyKeys));
                }
            }

            StepTransitions = new List<WorkflowStepTransition>();
            if (workflowDef.StepTransitions != null)
            {
                foreach (WorkflowStepTransition stepTransition in workflowDef.StepTransitions)
                {
                    StepTransitions.Add(new WorkflowStepTransition(stepTransition, copyKeys));
                }
            }

            Actions = new List<WorkflowAction>();
            if (workflowDef.Actions != null)
            {
                foreach (WorkflowAction action in workflowDef.Actions)
                {
                    Actions.Add(new WorkflowAction(action, copyKeys));
                }
            }

            MaintenanceViews = new List<WorkflowMaintenanceView>();
            if (workflowDef.MaintenanceViews != null)
            {
                foreach (WorkflowMaintenanceView maintenanceView in workflowDef.MaintenanceViews)
                {
                    MaintenanceViews.Add(new WorkflowMaintenanceView(maintenanceView));
                }
            }

            // Triggers have no copy constructor, so the copy shares the trigger instances.
            WorkflowTriggers = new List<WorkflowTrigger>();
            if (workflowDef.WorkflowTriggers != null)
            {
                WorkflowTriggers.AddRange(workflowDef.WorkflowTriggers);
            }

            if (workflowDef.PlatformScript != null)
            {
                PlatformScript = new ScriptSettings(workflowDef.PlatformScript);
            }

            Resources = workflowDef.Resources != null
                            ? new ResourceContainer(workflowDef.Resources, copyKeys)
                            : new ResourceContainer();

            if (workflowDef.WorkflowDefMigration != null)
            {
                WorkflowDefMigration = new WorkflowDefMigration(new PropertyCollection(workflowDef.WorkflowDefMigration.Properties));
            }
        }
    }
}
