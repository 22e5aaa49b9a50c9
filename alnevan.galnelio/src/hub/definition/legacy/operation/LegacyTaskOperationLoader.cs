/*
 * Reads and writes the task-specific part of a legacy operation's XML element. This covers plain
 * values, enums with Default fallbacks, a StepName reference, nested Notifications, AutoActions
 * and Commands lists, and a PlatformScript child. Each nested list goes through its own loader,
 * created per call. The script loader is held in a static field.
 */
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.common;
using alnevan.galnelio.script.loader;
using alnevan.galnelio.task.notification.loader;
using alnevan.galnelio.utility;
using alnevan.galnelio.workflow;
using alnevan.galnelio.workflow.loader;

using alnevan.galnelio.script;


namespace alnevan.galnelio.hub.definition.legacy.operation
{
    public class LegacyTaskOperationLoader
    {
        public LegacyTaskOperationLoader()
        {
            // The field is static, so every loader shares one instance, and each new loader
            // replaces it with a fresh ScriptSettingsLoader.
            _scriptSettingsLoader = new ScriptSettingsLoader();
        }

        public void CreateFromXml(XElement taskOperationXml,
                                  LegacyTaskOperation taskOperation)
        {
            // Name is read here as well as in LegacyHubOperationLoader, from the same key.
            taskOperation.NotifyParticipants = taskOperationXml.GetBool("NotifyParticipants");
            taskOperation.Actor = taskOperationXml.GetString("Actor");
            taskOperation.Name = taskOperationXml.GetString("Name");
            taskOperation.Subject = taskOperationXml.GetString("Subject");
            taskOperation.WorkflowForm = taskOperationXml.GetString("WorkflowForm");
            taskOperation.WorkflowFormData = taskOperationXml.GetString("WorkflowFormData");
            taskOperation.EntityTransformName = taskOperationXml.GetString("EntityTransformName");
            taskOperation.OnCloseWorkflowForm = taskOperationXml.GetString("OnCloseWorkflowForm");
            // This enum and ParticipantMode are parsed from strings through EnumHelper with
            // Default as the fallback, while UpdateIfExists uses GetEnum with the same fallback.
            taskOperation.AddNavigateLinkToNotification =
                EnumHelper<BooleanType>.Parse(taskOperationXml.GetString("AddNavigateLinkToNotification"),
                    BooleanType.Default);
            taskOperation.ParticipantMode =
                EnumHelper<WorkflowParticipantMode>.Parse(
                    taskOperationXml.GetString("ParticipantMode"),
                    WorkflowParticipantMode.Default);
            taskOperation.UpdateIfExists = taskOperationXml.GetEnum("UpdateIfExists", BooleanType.Default);
            // Only the step's name is stored, so the step is rebuilt as a WorkflowStepDef carrying
            // just Name; after loading it is never null, even when StepName is absent.
            taskOperation.Step = new WorkflowStepDef
                                  {
                                    Name = taskOperationXml.GetString("StepName"),
                                  };

            // When a list element is absent, the operation keeps its existing list, which is empty
            // for a new LegacyTaskOperation.
            XElement notificationsXml = taskOperationXml.Element("Notifications");
            if (notificationsXml != null)
            {
                TaskNotificationLoader taskNotificationLoader = new TaskNotificationLoader();
                taskOperation.Notifications =
                    taskNotificationLoader.CreateListFromXml(notificationsXml,
                                                                  "Notification")
                        .ToList();
            }

            XElement autoActionsXml = taskOperationXml.Element("AutoActions");
            if (autoActionsXml != null)
            {
                WorkflowAutoActionLoader workflowAutoActionLoader = new WorkflowAutoActionLoader();
                taskOperation.AutoActions =
                    workflowAutoActionLoader.CreateListFromXml(autoActionsXml).ToList();
            }

            XElement commandsXml = taskOperationXml.Element("Commands");
            if (commandsXml != null)
            {
                LegacyHubCommandLoader commandLoader = new LegacyHubCommandLoader();
                taskOperation.Commands = commandLoader.CreateListFromXml(commandsXml).ToList();
            }
            // Always assigned from CreateFromParentXml, replacing the empty ScriptSettings made by
            // the constructor.
            taskOperation.PlatformScript = _scriptSettingsLoader.CreateFromParentXml(taskOperationXml,
                "PlatformScript");
        }

        public void CreateXml(LegacyTaskOperation taskOperation, XElement taskOperationXml)
        {
            // NotifyParticipants is given false as its default, while the string values below are
            // passed without one.
            taskOperationXml.SetValue("NotifyParticipants", taskOperation.NotifyParticipants, false);
            taskOperationXml.SetValue("Name", taskOperation.Name);
            taskOperationXml.SetValue("Actor", taskOperation.Actor);
            taskOperationXml.SetValue("Subject", taskOperation.Subject);
            taskOperationXml.SetValue("WorkflowForm", taskOperation.WorkflowForm);
            taskOperationXml.SetValue("WorkflowFormData", taskOperation.WorkflowFormData);
            taskOperationXml.SetValue("EntityTransformName",
                taskOperation.EntityTransformName);
            taskOperationXml.SetValue("OnCloseWorkflowForm", taskOperation.OnCloseWorkflowForm);
            // Written as a string with no default, so even the Default value is written out,
            // unlike UpdateIfExists and ParticipantMode.
            taskOperationXml.SetValue("AddNavigateLinkToNotification",
                taskOperation.AddNavigateLinkToNotification.ToString());
            taskOperationXml.SetValue("UpdateIfExists", taskOperation.UpdateIfExists, BooleanType.Default);
            taskOperationXml.SetValue("ParticipantMode", taskOperation.ParticipantMode,
                                                    WorkflowParticipantMode.Default);
            // Written under the name PlatformScript, the same name CreateFromXml reads through
            // CreateFromParentXml.
            _scriptSettingsLoader.CreateInParentXml(taskOperationXml, "PlatformScript", taskOperation.PlatformScript);

            // StepName is written only when a step is set; reading back then yields a
            // WorkflowStepDef whose Name comes from the absent StepName.
            if (taskOperation.Step != null)
            {
                taskOperationXml.SetValue("StepName", taskOperation.Step.Name);
            }
            // Notifications and AutoActions are added only when non-empty, while Commands below is
            // added whenever its list is not null, even if it is empty.
            if (taskOperation.Notifications != null && taskOperation.Notifications.Any())
            {
                TaskNotificationLoader notificationLoader = new TaskNotificationLoader();
                taskOperationXml.Add(
                    notificationLoader.CreateListXml(
                        taskOperation.Notifications));
            }
            if (taskOperation.AutoActions != null && taskOperation.AutoActions.Any())
            {
                WorkflowAutoActionLoader actionLoader = new WorkflowAutoActionLoader();
                taskOperationXml.Add(actionLoader.CreateListXml(taskOperation.AutoActions));
            }
            
            if (taskOperation.Commands != null)
            {
                LegacyHubCommandLoader commandLoader = new LegacyHubCommandLoader();
                taskOperationXml.Add(commandLoader.CreateListXml(taskOperation.Commands));
            }
        }

        private static ScriptSettingsLoader _scriptSettingsLoader;
    }
}
