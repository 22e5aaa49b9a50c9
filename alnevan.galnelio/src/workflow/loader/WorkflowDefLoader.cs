/*
 * Converts a WorkflowDef to and from its XML element, with a reader (createFromXml) and a writer
 * (createXml) that use the same element names. In both directions the base class is called first.
 * Scalar settings follow, read and written by name, and then the child collections. Each
 * collection goes to a sub-loader held in a static field, so one set of sub-loaders serves every
 * WorkflowDefLoader. Script settings, resources and migration data use loaders created per call,
 * and the resource loader is given this loader's Session.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.appresource;
using alnevan.galnelio.common;
using alnevan.galnelio.configuration.loader;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.definition.legacy;
using alnevan.galnelio.script.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.ui;
using alnevan.galnelio.utility;
using alnevan.galnelio.workflow.migration;
using alnevan.galnelio.app.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.property;

namespace alnevan.galnelio.workflow.loader
{
    public class WorkflowDefLoader : AppResourceLoaderBase<WorkflowDef>
    {
        /// <summary>
        /// These sub-loaders are static, so every WorkflowDefLoader reuses the same instances. They
        /// are built once, when the type is first initialised.
        /// </summary>
        private static readonly LegacyHubActorLoader
            _flowActorLoader
                = new LegacyHubActorLoader();
    
        private static readonly WorkflowStepDefLoader
            _workflowStepLoader
                = new WorkflowStepDefLoader();

        private static readonly WorkflowStepTransitionLoader
            _workflowStepTransitionLoader
                = new WorkflowStepTransitionLoader();

        private static readonly WorkflowActionLoader
            _workflowActionLoader
                = new WorkflowActionLoader();

        private static readonly WorkflowMaintenanceViewLoader
            _workflowMaintenanceViewLoader
                = new WorkflowMaintenanceViewLoader();

        private static readonly WorkflowTriggerLoader
            _workflowTriggerLoader
                = new WorkflowTriggerLoader();

        /// <summary>
        /// Calls the base constructor that takes only the single-item and list element names, so no
        /// session is passed in here.
        /// </summary>
        public WorkflowDefLoader()
            : 
                base("WorkflowDef",
                     "WorkflowDefs")
        {
        }

        /// <summary>
        /// Fills an already created WorkflowDef from its element. The base class sets its own
        /// fields first, and the remaining values are read in the same order that createXml writes
        /// them.
        /// </summary>
        protected override void createFromXml(XElement workflowDefXml,
                                              WorkflowDef workflowDef)
        {
            base.createFromXml(workflowDefXml,
                               workflowDef);

            // Each scalar is looked up by name with GetString, and createXml writes it under the
            // identical name, so renaming an element means changing both methods.
            workflowDef.AppName
                = workflowDefXml.GetString("AppName");

            workflowDef.Description
                = workflowDefXml.GetString("Description");

            workflowDef.Label
                = workflowDefXml.GetString("Label");

            workflowDef.DocumentEntityDef
                = workflowDefXml.GetString("DocumentEntityDef");

            workflowDef.StartActionLabel
                = workflowDefXml.GetString("StartActionLabel");

            workflowDef.Version
                = workflowDefXml.GetString("Version");

            workflowDef.SourceEntityDef
                = workflowDefXml.GetString("SourceEntityDef");

            workflowDef.DefaultView
                = workflowDefXml.GetString("DefaultView");

            // Kind and Debug are enum values; GetEnum is given WorkflowKind.Default and
            // BooleanType.Default as fallbacks.
            workflowDef.Kind
                = workflowDefXml.GetEnum("Kind", 
                                         WorkflowKind.Default);

            workflowDef.Debug
                = workflowDefXml.GetEnum("Debug", 
                                         BooleanType.Default);
   
            workflowDef.InflowEntityDefName
                = workflowDefXml.GetString("InflowEntityDefName");

            workflowDef.InflowStartActionName
                = workflowDefXml.GetString("InflowStartActionName");

            // Each child collection is optional. When its element is absent the property keeps
            // whatever the WorkflowDef constructor gave it.
            var actorsXml
                = workflowDefXml.Element("Actors");

            if (actorsXml != null)
            {
                // ToList materialises the sub-loader's sequence, and the result replaces any list
                // the definition already held.
                workflowDef.Actors
                    = _flowActorLoader
                        .CreateListFromXml(actorsXml)
                        .ToList();
            }

            var stepsXml
                = workflowDefXml.Element("Steps");

            if (stepsXml != null)
            {
                workflowDef.Steps
                    = _workflowStepLoader
                        .CreateListFromXml(stepsXml)
                        .ToList();
            }

            var stepTransitionsXml
                = workflowDefXml.Element("StepTransitions");

            if (stepTransitionsXml != null)
            {
                workflowDef.StepTransitions 
                    = _workflowStepTransitionLoader
                        .CreateListFromXml(stepTransitionsXml)
                        .ToList();
            }

            var actionsXml
                = workflowDefXml.Element("Actions");

            if (null != actionsXml)
            {
                workflowDef.Actions 
                    = _workflowActionLoader
                        .CreateListFromXml(actionsXml)
                        .ToList();
            }

            var maintenanceViewsXml
                = workflowDefXml.Element("MaintenanceViews");

            if (null != maintenanceViewsXml)
            {
                // Maintenance views and triggers are appended with AddRange instead of being
                // replaced. These lists must therefore already exist on the WorkflowDef, and any
                // entries they hold are kept.
                workflowDef.MaintenanceViews
                           .AddRange(_workflowMaintenanceViewLoader
                                         .CreateListFromXml(maintenanceViewsXml));
            }

            var workflowTriggersXml 
                = workflowDefXml.Element("WorkflowTriggers");

            if (null != workflowTriggersXml)
            {
                workflowDef.WorkflowTriggers
                           .AddRange(_workflowTriggerLoader
                                         .CreateListFromXml(workflowTriggersXml));
            }

            // PlatformScript is assigned on every load, whether or not a PlatformScript child
            // exists. The script loader receives the parent element and the child name to look
            // for.
            workflowDef.PlatformScript
                = new ScriptSettingsLoader()
                      .CreateFromParentXml(workflowDefXml, 
                                           "PlatformScript");

            var resourcesXml
                = workflowDefXml.Element("Resources");

            if (null != resourcesXml)
            {
                // The resource loader needs this loader's Session. It writes into the Resources
                // container already on the definition rather than returning a new one.
                var resourceContainerLoader
                    = new ResourceContainerLoader(Session);

                resourceContainerLoader.CreateFromXml(resourcesXml,
                                                      workflowDef.Resources);
            }

            // The read looks for this exact dotted name. createXml does not name the element
            // itself: it goes through Properties.CreateXml("WorkflowDef"), so both sides must keep
            // producing and expecting the same name.
            var workflowDefMigrationXml
                = workflowDefXml.Element("WorkflowDef.WorkflowDefMigration");

            if (null != workflowDefMigrationXml)
            {
                // The properties are built from the element under the name "WorkflowDefMigration"
                // and wrapped in a new WorkflowDefMigration, which replaces any existing one.
                var workflowDefMigrationProperties
                    = new PropertyCollection(workflowDefMigrationXml,
                                             "WorkflowDefMigration");

                workflowDef.WorkflowDefMigration
                    = new WorkflowDefMigration(workflowDefMigrationProperties);
            }
        }

        /// <summary>
        /// Writes the definition into the given element, mirroring createFromXml. A collection is
        /// written only when it is non-null and non-empty, so an empty list produces no wrapper
        /// element.
        /// </summary>
        protected override void createXml(WorkflowDef workflowDef, 
                                          XElement workflowDefXml)
        {
            base.createXml(workflowDef,
                           workflowDefXml);

            workflowDefXml.SetValue("AppName",
                                    workflowDef.AppName);

            workflowDefXml.SetValue("Description",
                                    workflowDef.Description);

            workflowDefXml.SetValue("Label",
                                    workflowDef.Label);

            workflowDefXml.SetValue("DocumentEntityDef",
                                    workflowDef.DocumentEntityDef);

            workflowDefXml.SetValue("StartActionLabel",
                                    workflowDef.StartActionLabel);

            workflowDefXml.SetValue("Version",
                                    workflowDef.Version);

            workflowDefXml.SetValue("SourceEntityDef",
                                    workflowDef.SourceEntityDef);

            workflowDefXml.SetValue("DefaultView",
                                    workflowDef.DefaultView);

            // Kind is written as its enum name with ToString, which GetEnum reads back. Debug goes
            // through the SetValue overload that also takes BooleanType.Default.
            workflowDefXml.SetValue("Kind",
                                    workflowDef.Kind.ToString());

            workflowDefXml.SetValue("Debug",
                                    workflowDef.Debug,
                                    BooleanType.Default);

            workflowDefXml.SetValue("InflowEntityDefName",
                                    workflowDef.InflowEntityDefName);

            workflowDefXml.SetValue("InflowStartActionName",
                                    workflowDef.InflowStartActionName);

            if (workflowDef.Actors != null
                && workflowDef.Actors.Any())
            {
                // CreateListXml without a name uses the sub-loader's own list element name. That
                // name has to match the "Actors", "Steps", "StepTransitions" and "Actions" lookups
                // in createFromXml.
                workflowDefXml.Add(_flowActorLoader
                                       .CreateListXml(workflowDef.Actors));
            }

            if (workflowDef.Steps != null
                && workflowDef.Steps.Any())
            {
                workflowDefXml.Add(_workflowStepLoader
                                       .CreateListXml(workflowDef.Steps));
            }

            if (workflowDef.StepTransitions != null
                && workflowDef.StepTransitions.Any())
            {
                workflowDefXml.Add(_workflowStepTransitionLoader
                                       .CreateListXml(workflowDef.StepTransitions));
            }

            if (workflowDef.Actions != null
                && workflowDef.Actions.Any())
            {
                workflowDefXml.Add(_workflowActionLoader
                                       .CreateListXml(workflowDef.Actions));
            }

            if (workflowDef.MaintenanceViews != null
                && workflowDef.MaintenanceViews.Any())
            {
                // MaintenanceViews and WorkflowTriggers pass their wrapper name explicitly,
                // matching the names createFromXml looks up.
                workflowDefXml.Add(_workflowMaintenanceViewLoader
                                       .CreateListXml(workflowDef.MaintenanceViews,
                                                      "MaintenanceViews"));
            }

            if (null != workflowDef.WorkflowTriggers
                && workflowDef.WorkflowTriggers.Any())
            {
                workflowDefXml.Add(_workflowTriggerLoader
                                       .CreateListXml(workflowDef.WorkflowTriggers,
                                                      "WorkflowTriggers"));
            }

            if (null != workflowDef.PlatformScript)
            {
                new ScriptSettingsLoader()
                    .CreateInParentXml(workflowDefXml,
                                       "PlatformScript",
                                       workflowDef.PlatformScript);
            }

            // The Resources element is created before the null check but added only when Resources
            // is non-null. The container loader fills it in place.
            var resourcesXml
                = new XElement("Resources");

            if (null != workflowDef.Resources)
            {
                var resourceContainerLoader
                    = new ResourceContainerLoader(Session);

                resourceContainerLoader.CreateXml(workflowDef.Resources,
                                                  resourcesXml);

                workflowDefXml.Add(resourcesXml);
            }

            // The migration data is written last, through its PropertyCollection, and only when a
            // migration is set.
            if (null != workflowDef.WorkflowDefMigration)
            {
                var workflowDefMigrationXml
                    = workflowDef.WorkflowDefMigration
                                 .Properties
                                 .CreateXml("WorkflowDef");

                workflowDefXml.Add(workflowDefMigrationXml);
            }
        }
    }
}
