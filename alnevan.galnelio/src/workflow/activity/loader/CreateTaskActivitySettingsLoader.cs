/*
 * Converts create-task activity settings between an object and its XML element. Scalar values are
 * read directly, enums are parsed with a Default fallback, and the step is rebuilt from a bare
 * StepName. The nested parts (notifications, auto actions, When conditions, commands and the
 * platform script) are handed to their own loaders, and each list is read only when its element is
 * present. createXml writes the same names back and skips null or empty nested lists, so a load
 * followed by a save keeps the element shape. The script loader is kept in a static field that the
 * constructor sets.
 */
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.common;
using alnevan.galnelio.condition.loader;
using alnevan.galnelio.hub.definition.legacy;
using alnevan.galnelio.loader;
using alnevan.galnelio.script.loader;
using alnevan.galnelio.task.notification.loader;
using alnevan.galnelio.utility;
using alnevan.galnelio.workflow.loader;

namespace alnevan.galnelio.workflow.activity.loader
{
    public class CreateTaskActivitySettingsLoader : LoaderBase<CreateTaskActivitySettings>
    {
        /// <summary>
        /// Static, so one instance is shared by all loaders of this type; each constructor call
        /// replaces it with a new ScriptSettingsLoader before any load or save uses it.
        /// </summary>
        private static ScriptSettingsLoader _scriptSettingsLoader;

        public CreateTaskActivitySettingsLoader()
            : base("CreateTaskSettings", "CreateTaskSettings")
        {
            _scriptSettingsLoader = new ScriptSettingsLoader();
        }

        protected override void createFromXml(XElement createTaskActivitySettingsXml, CreateTaskActivitySettings createTaskActivitySettings)
        {
            createTaskActivitySettings.Name = createTaskActivitySettingsXml.GetString("Name");
            // Read with no default argument; createXml writes this value with false as its third
            // argument.
            createTaskActivitySettings.NotifyParticipants = createTaskActivitySettingsXml.GetBool("NotifyParticipants");
            createTaskActivitySettings.OwnerRole = createTaskActivitySettingsXml.GetString("OwnerRole");
            createTaskActivitySettings.OwnerGroup = createTaskActivitySettingsXml.GetString("OwnerGroup");
            // WorkflowParticipantMode.Default is the fallback handed to EnumHelper, and createXml
            // writes the enum name with ToString, which is the form this parse reads.
            createTaskActivitySettings.ParticipantMode = EnumHelper<WorkflowParticipantMode>.Parse(createTaskActivitySettingsXml.GetString("ParticipantMode"), WorkflowParticipantMode.Default);
            createTaskActivitySettings.Subject = createTaskActivitySettingsXml.GetString("Subject");
            createTaskActivitySettings.WorkflowForm = createTaskActivitySettingsXml.GetString("WorkflowForm");
            createTaskActivitySettings.WorkflowFormData = createTaskActivitySettingsXml.GetString("WorkflowFormData");
            createTaskActivitySettings.EntityTransformName = createTaskActivitySettingsXml.GetString("EntityTransformName");
            createTaskActivitySettings.OnCloseWorkflowForm = createTaskActivitySettingsXml.GetString("OnCloseWorkflowForm");
            createTaskActivitySettings.AddNavigateLinkToNotification = EnumHelper<BooleanType>.Parse(createTaskActivitySettingsXml.GetString("AddNavigateLinkToNotification"), BooleanType.Default);
            // Unlike the two enum lines above, this uses GetEnum with BooleanType.Default, and
            // createXml passes the same default to SetValue.
            createTaskActivitySettings.UpdateIfExists = createTaskActivitySettingsXml.GetEnum<BooleanType>("UpdateIfExists", BooleanType.Default);
            // Only the name is restored: the step is a new WorkflowStepDef whose Name is the
            // StepName value. For example, StepName "Review" gives a step named "Review" with its
            // other members left as the constructor sets them.
            createTaskActivitySettings.Step = new WorkflowStepDef {Name = createTaskActivitySettingsXml.GetString("StepName")};

            var notificationsXml = createTaskActivitySettingsXml.Element("Notifications");
            if (notificationsXml != null)
            {
                var notificationLoader = new TaskNotificationLoader();
                // Children are named Notification inside the Notifications element, and
                // TaskNotificationLoader turns each one into an entry.
                createTaskActivitySettings.Notifications = notificationLoader.CreateListFromXml(notificationsXml, "Notification").ToList();
            }

            var autoActionsXml = createTaskActivitySettingsXml.Element("AutoActions");
            if (autoActionsXml != null)
            {
                var autoActionLoader = new WorkflowAutoActionLoader();
                // No child name is passed here, unlike the notifications call, so which children
                // are read is left to WorkflowAutoActionLoader.
                createTaskActivitySettings.AutoActions = autoActionLoader.CreateListFromXml(autoActionsXml).ToList();
            }

            #region Activity Conditions

            var conditionalLoader = new ConditionalLoader();
            var activityConditionsXml = createTaskActivitySettingsXml.Element("When");
            if (activityConditionsXml != null)
            {
                createTaskActivitySettings.Conditions = conditionalLoader.CreateListFromXml(activityConditionsXml);
            }

            // Commands are read by LegacyHubCommandLoader; without a Commands element, the
            // property is left unchanged.
            var commandsXml = createTaskActivitySettingsXml.Element("Commands");
            if (commandsXml != null)
            {
                var commandLoader = new LegacyHubCommandLoader();
                createTaskActivitySettings.Commands = commandLoader.CreateListFromXml(commandsXml).ToList();
            }

            #endregion

            // Runs whether or not a PlatformScript child exists, because CreateFromParentXml
            // receives the parent and the child name and produces the value the property gets.
            createTaskActivitySettings.PlatformScript = _scriptSettingsLoader.CreateFromParentXml(createTaskActivitySettingsXml, "PlatformScript");
        }

        protected override void createXml(CreateTaskActivitySettings createTaskActivitySettings, XElement createTaskActivitySettingsXml)
        {
            createTaskActivitySettingsXml.SetValue("Name", createTaskActivitySettings.Name);
            createTaskActivitySettingsXml.SetValue("NotifyParticipants", createTaskActivitySettings.NotifyParticipants, false);
            createTaskActivitySettingsXml.SetValue("OwnerRole", createTaskActivitySettings.OwnerRole);
            createTaskActivitySettingsXml.SetValue("OwnerGroup", createTaskActivitySettings.OwnerGroup);
            createTaskActivitySettingsXml.SetValue("ParticipantMode", createTaskActivitySettings.ParticipantMode.ToString());
            createTaskActivitySettingsXml.SetValue("Subject", createTaskActivitySettings.Subject);
            createTaskActivitySettingsXml.SetValue("WorkflowForm", createTaskActivitySettings.WorkflowForm);
            createTaskActivitySettingsXml.SetValue("WorkflowFormData", createTaskActivitySettings.WorkflowFormData);
            createTaskActivitySettingsXml.SetValue("EntityTransformName", createTaskActivitySettings.EntityTransformName);
            createTaskActivitySettingsXml.SetValue("OnCloseWorkflowForm", createTaskActivitySettings.OnCloseWorkflowForm);
            createTaskActivitySettingsXml.SetValue("AddNavigateLinkToNotification", createTaskActivitySettings.AddNavigateLinkToNotification.ToString());
            createTaskActivitySettingsXml.SetValue("UpdateIfExists", createTaskActivitySettings.UpdateIfExists, BooleanType.Default);

            // Written before StepName and the nested lists, so PlatformScript comes first in the
            // output; the Element lookups in createFromXml match by name, not by position.
            _scriptSettingsLoader.CreateInParentXml(createTaskActivitySettingsXml, "PlatformScript", createTaskActivitySettings.PlatformScript);

            // A null Step writes no StepName, yet on reload createFromXml still builds a
            // WorkflowStepDef from whatever GetString returns for the missing name.
            if (createTaskActivitySettings.Step!= null)
            {
                createTaskActivitySettingsXml.SetValue("StepName", createTaskActivitySettings.Step.Name);
            }
            

            // Null and empty notification lists are both skipped, so no empty container is added;
            // AutoActions and Conditions below follow the same rule.
            if (createTaskActivitySettings.Notifications != null && createTaskActivitySettings.Notifications.Any())
            {
                var notificationLoader = new TaskNotificationLoader();
                createTaskActivitySettingsXml.Add(notificationLoader.CreateListXml(createTaskActivitySettings.Notifications));
            }

            if (createTaskActivitySettings.AutoActions!= null && createTaskActivitySettings.AutoActions.Any())
            {
                var autoActionLoader = new WorkflowAutoActionLoader();
                createTaskActivitySettingsXml.Add(autoActionLoader.CreateListXml(createTaskActivitySettings.AutoActions));
            }

            if (createTaskActivitySettings.Conditions != null && createTaskActivitySettings.Conditions.Any())
            {
                var conditionLoader = new ConditionalLoader();
                var when = conditionLoader.CreateXmlFromList(createTaskActivitySettings.Conditions, "When");
                createTaskActivitySettingsXml.Add(when);
            }

            // Only a null check here, so an empty Commands list is still passed to CreateListXml
            // and added.
            if (createTaskActivitySettings.Commands != null)
            {
                var commandLoader = new LegacyHubCommandLoader();
                createTaskActivitySettingsXml.Add(commandLoader.CreateListXml(createTaskActivitySettings.Commands));
            }
        }
    }
}
