/*
 * Converts a workflow step definition between XML and a WorkflowStepDef object, through the two
 * overrides that LoaderBase calls for elements it registers under "Step" and "Steps".
 * createFromXml reads four string values, then passes each child list element (Events, Groups,
 * Roles, Commands) to its own loader, reads the platform script through ScriptSettingsLoader, and
 * builds StepMigration from a dotted element. createXml writes the same parts in the same order
 * and skips any part that is null. The loaders are created per call and hold no shared state.
 */
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.app;
using alnevan.galnelio.app.loader;
using alnevan.galnelio.entity;
using alnevan.galnelio.group;
using alnevan.galnelio.group.loader;
using alnevan.galnelio.hub.definition.legacy;
using alnevan.galnelio.loader;
using alnevan.galnelio.property;
using alnevan.galnelio.script.loader;
using alnevan.galnelio.utility;
using alnevan.galnelio.workflow.migration;

namespace alnevan.galnelio.workflow.loader
{
    /// <summary>
    /// For loading WorkflowStepDefs from Xml.
    /// </summary>
    public class WorkflowStepDefLoader: LoaderBase<WorkflowStepDef>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public WorkflowStepDefLoader()
            :base("Step", "Steps")
        {
        }

        /// <summary>
        /// Creates the WorkflowSetDef step from xml.
        /// </summary>
        /// <param name="workflowStepXml">The Step xml.</param>
        /// <param name="workflowStep">The empty WorkflowSetDef step.</param>
        protected override void createFromXml(XElement workflowStepXml, WorkflowStepDef workflowStep)
        {
            workflowStep.DefaultView = workflowStepXml.GetString("DefaultView");
            workflowStep.Description = workflowStepXml.GetString("Description");
            workflowStep.Label = workflowStepXml.GetString("Label");
            workflowStep.Name = workflowStepXml.GetString("Name");

            // An absent Events element leaves workflowStep.Events as it is rather than setting it
            // to an empty list. Groups, Roles and Commands below follow the same rule, so a caller
            // must allow for those properties keeping their prior values.
            XElement eventsXml = workflowStepXml.Element("Events");
            if (eventsXml != null)
            {
                WorkflowEventLoader loader = new WorkflowEventLoader();
                // ToList copies the loader's sequence into a new list, so the step holds a
                // concrete collection instead of a deferred query over the XML.
                workflowStep.Events = loader.CreateListFromXml(eventsXml).ToList();
            }

            XElement groupsXml = workflowStepXml.Element("Groups");
            if (groupsXml != null)
            {
                GroupLoader loader = new GroupLoader();
                workflowStep.Groups = loader.CreateListFromXml(groupsXml).ToList();
            }

            XElement rolesXml = workflowStepXml.Element("Roles");
            if (rolesXml != null)
            {
                AppRoleLoader loader = new AppRoleLoader();
                workflowStep.Roles = loader.CreateListFromXml(rolesXml).ToList();
            }

            XElement commandsXml = workflowStepXml.Element("Commands");
            if (commandsXml != null)
            {
                LegacyHubCommandLoader loader = new LegacyHubCommandLoader();
                workflowStep.Commands = loader.CreateListFromXml(commandsXml).ToList();
            }

            // Unlike the list elements, the platform script is read with no presence check: the
            // step element and the child name are handed over, and CreateFromParentXml decides
            // what an absent PlatformScript yields.
            ScriptSettingsLoader scriptSettingsLoader = new ScriptSettingsLoader();
            workflowStep.PlatformScript = scriptSettingsLoader.CreateFromParentXml(workflowStepXml, "PlatformScript");

            // The element name holds a dot; its properties are read under the name "StepMigration",
            // the name a new WorkflowStepDefMigration carries.
            XElement stepMigrationXml = workflowStepXml.Element("Step.StepMigration");
            if (stepMigrationXml != null)
            {
                // The element's properties are collected under the StepMigration name and wrapped
                // in a WorkflowStepDefMigration, which createXml later reads back through its
                // Properties.
                PropertyCollection stepMigrationProperties = new PropertyCollection(stepMigrationXml, "StepMigration");
                workflowStep.StepMigration = new WorkflowStepDefMigration(stepMigrationProperties);
            }
        }

        /// <summary>
        /// Creates a Step xml from a WorkflowSetDef step.
        /// </summary>
        /// <param name="workflowStep">The WorkflowSetDef step.</param>
        /// <param name="workflowStepXml">The newly created Step xml.</param>
        protected override void createXml(WorkflowStepDef workflowStep, XElement workflowStepXml)
        {
            // The four string values are written first, each with null as the third argument,
            // mirroring the order in which createFromXml reads them.
            workflowStepXml.SetValue("DefaultView", workflowStep.DefaultView, null);
            workflowStepXml.SetValue("Description", workflowStep.Description, null);
            workflowStepXml.SetValue("Label", workflowStep.Label, null);
            workflowStepXml.SetValue("Name", workflowStep.Name, null);

            // Only null is skipped here. An empty list is still passed to CreateListXml, unlike
            // the instance-detail loaders, which also require Any() before writing.
            if (workflowStep.Events != null)
            {
                WorkflowEventLoader loader = new WorkflowEventLoader();
                workflowStepXml.Add(loader.CreateListXml(workflowStep.Events));
            }

            if (workflowStep.Groups != null)
            {
                GroupLoader loader = new GroupLoader();
                workflowStepXml.Add(loader.CreateListXml(workflowStep.Groups));
            }

            if (workflowStep.Roles != null)
            {
                AppRoleLoader loader = new AppRoleLoader();
                workflowStepXml.Add(loader.CreateListXml(workflowStep.Roles));
            }

            if (workflowStep.Commands != null)
            {
                LegacyHubCommandLoader loader = new LegacyHubCommandLoader();
                workflowStepXml.Add(loader.CreateListXml(workflowStep.Commands));
            }

            // Writing is conditional, but reading always calls CreateFromParentXml. A step without
            // a script therefore writes no PlatformScript element and leaves the reading side to
            // that loader.
            if (workflowStep.PlatformScript != null)
            {
                ScriptSettingsLoader scriptSettingsLoader = new ScriptSettingsLoader();
                scriptSettingsLoader.CreateInParentXml(workflowStepXml, "PlatformScript", workflowStep.PlatformScript);
            }

            // The migration element is added last, after the script, so it follows all other
            // children of the step element.
            if (workflowStep.StepMigration != null)
            {
                // Written with the "Step" prefix, giving the Step.StepMigration element that
                // createFromXml looks for.
                XElement stepMigrationProperties = workflowStep.StepMigration.Properties.CreateXml("Step");
                workflowStepXml.Add(stepMigrationProperties);
            }
        }
    }
}
