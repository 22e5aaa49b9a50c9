/*
 * Holds the configuration of a create-task workflow activity as plain get/set properties over
 * private fields, with two ways to build it. The parameterless constructor creates empty
 * Notifications, AutoActions, Conditions and Commands lists and a fresh ScriptSettings, and leaves
 * Step and the strings null. The copy constructor reads each property of a source instance and
 * rebuilds each nested object and list element through that type's own copy constructor, so the
 * clone's lists can be changed without touching the source's. Its copyKeys flag is handed only to
 * the notification and step copies.
 */
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.task.notification;
using alnevan.galnelio.condition;
using alnevan.galnelio.script;
using alnevan.galnelio.hub.definition.legacy;
using alnevan.galnelio.common;
 
 namespace alnevan.galnelio.workflow.activity
{ 	
	public class CreateTaskActivitySettings : ActivitySettings
	{
		private string _ownerRole;	
	private string _ownerGroup;	
	private WorkflowParticipantMode _participantMode;	
	private WorkflowStepDef _step;	
	private string _subject;	
	private string _name;	
	private string _workflowForm;	
	private string _workflowFormData;	
	private string _entityTransformName;	
	private bool _notifyParticipants;	
	private BooleanType _addNavigateLinkToNotification;	
	private string _onCloseWorkflowForm;	
	private List<TaskNotification> _notifications;	
	private List<Conditional> _conditions;	
	private List<WorkflowAutoAction> _autoActions;	
	private ScriptSettings _platformScript;	
	private BooleanType _updateIfExists;	
	private List<LegacyHubCommand> _commands;	

		
		/// <summary>
		/// Each property passes straight through to its field with no checks, so callers may set
		/// null; this is why the copy constructor below tests each list and nested object for null
		/// before copying.
		/// </summary>
		public string OwnerRole
		{
			get { return _ownerRole; }
			set { _ownerRole = value; }
		}
		public string OwnerGroup
		{
			get { return _ownerGroup; }
			set { _ownerGroup = value; }
		}
		public WorkflowParticipantMode ParticipantMode
		{
			get { return _participantMode; }
			set { _participantMode = value; }
		}
		public WorkflowStepDef Step
		{
			get { return _step; }
			set { _step = value; }
		}
		public string Subject
		{
			get { return _subject; }
			set { _subject = value; }
		}
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}
		public string WorkflowForm
		{
			get { return _workflowForm; }
			set { _workflowForm = value; }
		}
		public string WorkflowFormData
		{
			get { return _workflowFormData; }
			set { _workflowFormData = value; }
		}
		public string EntityTransformName
		{
			get { return _entityTransformName; }
			set { _entityTransformName = value; }
		}
		public bool NotifyParticipants
		{
			get { return _notifyParticipants; }
			set { _notifyParticipants = value; }
		}
		public BooleanType AddNavigateLinkToNotification
		{
			get { return _addNavigateLinkToNotification; }
			set { _addNavigateLinkToNotification = value; }
		}
		public string OnCloseWorkflowForm
		{
			get { return _onCloseWorkflowForm; }
			set { _onCloseWorkflowForm = value; }
		}
		public List<TaskNotification> Notifications
		{
			get { return _notifications; }
			set { _notifications = value; }
		}
		public List<Conditional> Conditions
		{
			get { return _conditions; }
			set { _conditions = value; }
		}
		public List<WorkflowAutoAction> AutoActions
		{
			get { return _autoActions; }
			set { _autoActions = value; }
		}
		public ScriptSettings PlatformScript
		{
			get { return _platformScript; }
			set { _platformScript = value; }
		}
		public BooleanType UpdateIfExists
		{
			get { return _updateIfExists; }
			set { _updateIfExists = value; }
		}
		public List<LegacyHubCommand> Commands
		{
			get { return _commands; }
			set { _commands = value; }
		}

		/// <summary>
		/// Only the collections and PlatformScript are created here, so code reading a new instance
		/// can iterate the lists without null checks; Step stays null until it is assigned.
		/// </summary>
		public CreateTaskActivitySettings()
		{
			Notifications = new List<TaskNotification>();
			AutoActions = new List<WorkflowAutoAction>();
			Conditions = new List<Conditional>();
			PlatformScript = new ScriptSettings();
			Commands = new List<LegacyHubCommand>(); 
		}

		/// <summary>
		/// Clone Create Task activity
		/// </summary>
		public CreateTaskActivitySettings(CreateTaskActivitySettings createTaskActivitySettings, bool copyKeys)
		{
			// The source must not be null, because this first read would throw
			// NullReferenceException. Strings and flag values are assigned directly.
			OwnerRole = createTaskActivitySettings.OwnerRole;
			OwnerGroup = createTaskActivitySettings.OwnerGroup;
			Subject = createTaskActivitySettings.Subject;
			WorkflowForm = createTaskActivitySettings.WorkflowForm;
			WorkflowFormData = createTaskActivitySettings.WorkflowFormData;
			EntityTransformName = createTaskActivitySettings.EntityTransformName;
			Name = createTaskActivitySettings.Name;
			NotifyParticipants = createTaskActivitySettings.NotifyParticipants;
			ParticipantMode = createTaskActivitySettings.ParticipantMode;
			AddNavigateLinkToNotification = createTaskActivitySettings.AddNavigateLinkToNotification;
			OnCloseWorkflowForm = createTaskActivitySettings.OnCloseWorkflowForm;
			UpdateIfExists = createTaskActivitySettings.UpdateIfExists;
			// The list is created before the null test, so the clone always has a non-null
			// Notifications list even when the source's was set to null; each element is rebuilt
			// with copyKeys passed through.
			Notifications = new List<TaskNotification>();
            
			if (createTaskActivitySettings.Notifications != null)
			{
				foreach (TaskNotification taskNotification in createTaskActivitySettings.Notifications)
				{
					Notifications.Add(new TaskNotification(taskNotification, copyKeys));
				}
			}

			Conditions = new List<Conditional>();
			// A null or empty source list leaves Conditions as the new empty list; conditions are
			// copied without the copyKeys flag.
			if (createTaskActivitySettings.Conditions != null && createTaskActivitySettings.Conditions.Any())
			{
				foreach (Conditional condition in createTaskActivitySettings.Conditions)
				{
					Conditions.Add(new Conditional(condition));
				}
			}

			// When the source has no Step, the clone's Step stays null.
			if (createTaskActivitySettings.Step != null)
			{
				Step = new WorkflowStepDef(createTaskActivitySettings.Step, copyKeys);
			}

			AutoActions = new List<WorkflowAutoAction>();
            
			if (createTaskActivitySettings.AutoActions != null)
			{
				foreach (WorkflowAutoAction workflowAutoAction in createTaskActivitySettings.AutoActions)
				{
					AutoActions.Add(new WorkflowAutoAction(workflowAutoAction));
				}
			}

			// Unlike the parameterless constructor, a null source PlatformScript leaves the
			// clone's PlatformScript null rather than creating an empty ScriptSettings.
			if (createTaskActivitySettings.PlatformScript != null)
			{
				PlatformScript = new ScriptSettings(createTaskActivitySettings.PlatformScript);
			}

			// Commands, like AutoActions, always ends up as a new list, which is empty when the
			// source list is null or empty.
			Commands = new List<LegacyHubCommand>();
			if (createTaskActivitySettings.Commands != null)
			{
				foreach (LegacyHubCommand command in createTaskActivitySettings.Commands)
				{
					Commands.Add(new LegacyHubCommand(command));
				}
			}
		}
	}
 }
