/*
 * Holds the settings of a legacy task operation as plain properties over private fields. These
 * include a workflow step, script settings and nested lists of notifications, auto actions and
 * commands. The parameterless constructor gives every list and the script an empty instance. The
 * copy constructor rebuilds each nested object and passes copyKeys down to the notifications and
 * the step only. Copy always copies with copyKeys set to true.
 */
using System.Collections.Generic;
using alnevan.galnelio.common;
using alnevan.galnelio.script;
using alnevan.galnelio.task.notification;
using alnevan.galnelio.workflow;


namespace alnevan.galnelio.hub.definition.legacy.operation
{
    /// <summary>
    /// This is the operation you define to transition a task
    /// to a new step in a workflow.
    /// </summary>
    public class LegacyTaskOperation : LegacyHubOperation
    {
        public string Actor {
            get { return _actor; }
            set { _actor = value; }
        }
        public WorkflowStepDef Step {
            get { return _step; }
            set { _step = value; }
        }
        public string Subject {
            get { return _subject; }
            set { _subject = value; }
        }
        public string WorkflowForm {
            get { return _workflowForm; }
            set { _workflowForm = value; }
        }
        public string WorkflowFormData {
            get { return _workflowFormData; }
            set { _workflowFormData = value; }
        }
        public string EntityTransformName {
            get { return _entityTransformName; }
            set { _entityTransformName = value; }
        }
        public WorkflowParticipantMode ParticipantMode {
            get { return _participantMode; }
            set { _participantMode = value; }
        }
        public bool NotifyParticipants {
            get { return _notifyParticipants; }
            set { _notifyParticipants = value; }
        }
        public BooleanType AddNavigateLinkToNotification {
            get { return _addNavigateLinkToNotification; }
            set { _addNavigateLinkToNotification = value; }
        }
        public string OnCloseWorkflowForm {
            get { return _onCloseWorkflowForm; }
            set { _onCloseWorkflowForm = value; }
        }
        public List<TaskNotification> Notifications {
            get { return _notifications; }
            set { _notifications = value; }
        }
        public List<WorkflowAutoAction> AutoActions {
            get { return _autoActions; }
            set { _autoActions = value; }
        }
        public ScriptSettings PlatformScript {
            get { return _platformScript; }
            set { _platformScript = value; }
        }
        public BooleanType UpdateIfExists {
            get { return _updateIfExists; }
            set { _updateIfExists = value; }
        }
        public List<LegacyHubCommand> Commands {
            get { return _commands; }
            set { _commands = value; }
        }

        /// <summary>
        /// Step is left null here, so LegacyTaskOperationLoader.CreateXml writes no StepName for a
        /// new instance until a step is set.
        /// </summary>
        public LegacyTaskOperation()
        {
            Notifications = new List<TaskNotification>();
            AutoActions = new List<WorkflowAutoAction>();
            PlatformScript = new ScriptSettings();
            Commands = new List<LegacyHubCommand>();
        }

        /// <summary>
        /// Copies scalar values directly and builds new lists and new nested objects, so the copy
        /// and the source share no list instances.
        /// </summary>
        public LegacyTaskOperation(LegacyTaskOperation createTaskOperation,bool copyKeys)
            : base(createTaskOperation)
        {
            Actor = createTaskOperation.Actor;
            Subject = createTaskOperation.Subject;
            WorkflowForm = createTaskOperation.WorkflowForm;
            WorkflowFormData = createTaskOperation.WorkflowFormData;
            EntityTransformName = createTaskOperation.EntityTransformName;
            Name = createTaskOperation.Name;
            NotifyParticipants = createTaskOperation.NotifyParticipants;
            AddNavigateLinkToNotification = createTaskOperation.AddNavigateLinkToNotification;
            OnCloseWorkflowForm = createTaskOperation.OnCloseWorkflowForm;
            UpdateIfExists = createTaskOperation.UpdateIfExists;
            ParticipantMode = createTaskOperation.ParticipantMode;

            // The lists are recreated even when the source's lists are null, so the copy ends up
            // with empty lists where the source had none.
            Notifications = new List<TaskNotification>();
            if (createTaskOperation.Notifications != null)
            {
                foreach (TaskNotification notification in createTaskOperation.Notifications)
                {
                    Notifications.Add(new TaskNotification(notification,copyKeys));
                }
            }
            // Step and PlatformScript stay null when the source's are null, unlike the lists.
            if (createTaskOperation.Step != null)
                Step = new WorkflowStepDef(createTaskOperation.Step,copyKeys);
            AutoActions = new List<WorkflowAutoAction>();
            if (createTaskOperation.AutoActions != null)
            {
                foreach (WorkflowAutoAction autoAction in
                    createTaskOperation.AutoActions)
                {
                    // Auto actions and commands are copied without copyKeys.
                    AutoActions.Add(new WorkflowAutoAction(autoAction));
                }
            }
            if (createTaskOperation.PlatformScript != null)
                PlatformScript = new ScriptSettings(createTaskOperation.PlatformScript);
            Commands = new List<LegacyHubCommand>();
            if (createTaskOperation.Commands != null)
            {
                foreach (LegacyHubCommand commandDef in createTaskOperation.Commands)
                {
                    Commands.Add(new LegacyHubCommand(commandDef));
                }
            }
        }


        /// <summary>
        /// The true flag reaches only the TaskNotification and WorkflowStepDef copies.
        /// </summary>
        public override LegacyHubOperation Copy()
        {
            return new LegacyTaskOperation(this, true);
        }

        #region members
        /// <summary>
        /// Backing fields for the properties above; the accessors store values without any checks.
        /// </summary>
        private string _actor;
        private WorkflowStepDef _step;
        private string _subject;
        private string _workflowForm;
        private string _workflowFormData;
        private string _entityTransformName;
        private WorkflowParticipantMode _participantMode;
        private bool _notifyParticipants;
        private BooleanType _addNavigateLinkToNotification;
        private string _onCloseWorkflowForm;
        private List<TaskNotification> _notifications;
        private List<WorkflowAutoAction> _autoActions;
        private ScriptSettings _platformScript;
        private BooleanType _updateIfExists;
        private List<LegacyHubCommand> _commands;
        #endregion
    }
}
