/*
 * Holds the definition of a UI action as a loadable app resource. It says what the action targets,
 * how that target is resolved and filtered, and which operation it runs with which parameters. It
 * also carries optional confirmation and completion messages, a scope, events, a host script and
 * hooks, and command-bound sub-actions. The copy constructor builds an independent deep copy by
 * calling the copy constructor of each nested object, so changes to a copy do not reach the
 * source's lists or messages. CommandAction ties a command string and process source to a nested
 * Action, so copies recurse through every level of nesting.
 */
using System;
using System.Collections.Generic;
using alnevan.galnelio.loader;
using alnevan.galnelio.parameter;
using alnevan.galnelio.appresource;
using alnevan.galnelio.ui.action.loader;
using alnevan.galnelio.message;
using alnevan.galnelio.condition;
using alnevan.galnelio.utility;
using alnevan.galnelio.hook;
using alnevan.galnelio.script;

namespace alnevan.galnelio.ui.action
{
    [Loader(typeof(ActionLoader))]
    public class Action : AppResourceBase
    {
        private String _ref;
        private TargetType _targetType;
        private TargetResolutionType _targetResolutionType;
        private String _target;
        private Operation _operation;
        private ParameterCollection _parameters;
        private ConfirmationMessage _confirmation;
        private NotificationMessage _completeNotification;
        private TargetType _scope;
        private String _scopeTarget;
        private List<Event> _events;
        private List<Conditional> _targetWhere;
        private ScriptSettings _hostScript;
        private List<HostHook> _hostHooks;
        private List<CommandAction> _commandActions;

        public String Ref
        {
            get { return _ref; }
            set { _ref = value; }
        }

        public TargetType TargetType
        {
            get { return _targetType; }
            set { _targetType = value; }
        }

        public TargetResolutionType TargetResolutionType
        {
            get { return _targetResolutionType; }
            set { _targetResolutionType = value; }
        }

        public String Target
        {
            get { return _target; }
            set { _target = value; }
        }

        public Operation Operation
        {
            get { return _operation; }
            set { _operation = value; }
        }

        public ParameterCollection Parameters
        {
            get { return _parameters; }
            set { _parameters = value; }
        }

        public ConfirmationMessage Confirmation
        {
            get { return _confirmation; }
            set { _confirmation = value; }
        }

        public NotificationMessage CompleteNotification
        {
            get { return _completeNotification; }
            set { _completeNotification = value; }
        }

        public TargetType Scope
        {
            set { _scope = value; }
            get { return _scope; }
        }

        public String ScopeTarget
        {
            get { return _scopeTarget; }
            set { _scopeTarget = value; }
        }

        public List<Event> Events
        {
            get { return _events; }
            set { _events = value; }
        }

        public List<Conditional> TargetWhere
        {
            get { return _targetWhere; }
            set { _targetWhere = value; }
        }

        public ScriptSettings HostScript
        {
            get { return _hostScript; }
            set { _hostScript = value; }
        }

        public List<HostHook> HostHooks
        {
            get { return _hostHooks; }
            set { _hostHooks = value; }
        }
		
		public List<CommandAction> CommandActions
		{
			get {return _commandActions;}
			set{_commandActions = value;}
		}

        /// <summary>
        /// Sets every enum to Default, every string to empty, and the parameter, host script and
        /// list members to new instances, so a fresh action reports IsEmpty as true; Confirmation
        /// and CompleteNotification stay null.
        /// </summary>
        public Action()
            : base()
        {
            TargetType = ui.action.TargetType.Default;
            TargetResolutionType = ui.action.TargetResolutionType.Default;
            Operation = ui.action.Operation.Default;
            Scope = ui.action.TargetType.Default;
            Ref = String.Empty;
            Name = String.Empty;
            Target = String.Empty;
            ScopeTarget = String.Empty;
            Parameters = new ParameterCollection();
            Events = new List<Event>();
            TargetWhere = new List<Conditional>();
            HostScript = new ScriptSettings();
            HostHooks = new List<HostHook>();
            CommandActions = new List<CommandAction>();
        }

        public Action(Action action)
            : base(action)
        {
            TargetType = action.TargetType;
            TargetResolutionType = action.TargetResolutionType;
            Operation = action.Operation;
            Scope = action.Scope;
            Ref = action.Ref;
            Target = action.Target;
            // The source's parameter collection is shared only until the block further down
            // replaces it with a copy or with a new empty collection.
            Parameters = action.Parameters;
            ScopeTarget = action.ScopeTarget;

            // Events, TargetWhere and CommandActions always end up as new non-null lists, even
            // when the source's lists are null.
            Events = new List<Event>();

            if (action.Events != null)
            {
                foreach (Event e in action.Events)
                {
                    Events.Add(new Event(e));
                }
            }

            TargetWhere = new List<Conditional>();

            if (action.TargetWhere != null)
            {
                foreach (Conditional c in action.TargetWhere)
                {
                    TargetWhere.Add(new Conditional(c));
                }
            }

            // Confirmation, CompleteNotification, HostScript and HostHooks are copied only when
            // present, so a null in the source stays null here instead of taking the new instances
            // the parameterless constructor would give.
            if(action.Confirmation != null)
            {
                Confirmation = new ConfirmationMessage(action.Confirmation);
            }

            if(action.CompleteNotification != null)
            {
                CompleteNotification = new NotificationMessage(action.CompleteNotification);
            }

            if (action.Parameters != null)
            {
                Parameters = new ParameterCollection(action.Parameters);
            }
            else
            {
                Parameters = new ParameterCollection();
            }

            if (action.HostScript != null)
            {
                HostScript = new ScriptSettings(action.HostScript);
            }

            if (action.HostHooks != null)
            {
                List<HostHook> hostHookList = new List<HostHook>();

                foreach (HostHook hostHook in action.HostHooks)
                {
                    hostHookList.Add(new HostHook(hostHook));
                }

                HostHooks = hostHookList;
            }
			
			CommandActions = new List<CommandAction>();
            if (action.CommandActions != null)
            {
                foreach (CommandAction commandAction in action.CommandActions)
                {
                    // Each CommandAction copy copies its own nested Action, which in turn copies
                    // that action's command actions, so the whole tree is duplicated.
                    CommandActions.Add(new CommandAction(commandAction));
                }
            }
        }

        /// <summary>
        /// True only when every enum is Default, every string is null or empty and there are no
        /// parameters. Events, conditions, messages, host script, hooks and command actions are not
        /// checked, so a new Action given only one Event still reports true. Parameters is read
        /// without a null check and relies on both constructors always assigning a collection.
        /// </summary>
        public Boolean IsEmpty
        {
            get
            {
                return this.TargetType == TargetType.Default &&
                    this.TargetResolutionType == TargetResolutionType.Default &&
                    this.Operation == Operation.Default &&
                    this.Scope == TargetType.Default &&
                    String.IsNullOrEmpty(this.Ref) &&
                    String.IsNullOrEmpty(this.Name) &&
                    String.IsNullOrEmpty(this.Target) &&
                    String.IsNullOrEmpty(this.ScopeTarget) &&
                    this.Parameters.Count == 0;
            }
        }
    }
	
	/// <summary>
	/// Binds a command string to the Action it triggers, along with a ProcessSource setting; the
	/// parameterless constructor leaves Command and Action null and ProcessSource at its enum's
	/// default value.
	/// </summary>
	public class CommandAction
	{
		private String _command;
		private Action _action;
        private ProcessSourceType _processSource;
				
		public String Command
		{
			get { return _command; }
			set { _command = value; }
		}
		
		public Action Action
        {
            get { return _action; }
            set { _action = value; }
        }
		
		public ProcessSourceType ProcessSource
        {
            get { return _processSource; }
            set { _processSource = value; }
        }
		
		public CommandAction()
        {
        }

        public CommandAction(CommandAction commandAction)
        {
            Command = commandAction.Command;
            ProcessSource = commandAction.ProcessSource;
            // A null nested action stays null; otherwise it is deep-copied through Action's copy
            // constructor.
            if (commandAction.Action != null)
            {
                Action = new Action(commandAction.Action);
            }
        }
	}
}
