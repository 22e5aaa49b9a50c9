/*
 * Defines commands as typed, chainable views over a property collection. Each getter reads a named
 * entry in Properties, and each setter writes one and returns the object so calls can be chained.
 * Nested parts (directives, visibility and enablement conditions, prompt) are held both as wrapper
 * objects and as nested property sets. Setters write both, and onPropertiesSet rebuilds the
 * wrappers from the nested sets once a property collection is supplied. CommandCollection turns
 * each loaded property set into a Command or an ItemsCommand by its property name, and
 * ItemsCommand adds an items path and exposes its conditions as whole collections.
 */
using System;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using alnevan.galnelio.hub.definition.directive;
using System.Linq;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.hub.definition
{
	/// <summary>
	/// Command variant that adds an ItemsPath string and returns VisibleWhen and EnabledWhen as
	/// whole condition collections instead of the single first condition that Command returns.
	/// </summary>
	public class ItemsCommand : Command
	{
		#region Names
		private static class Names
		{
			public const string ItemsCommand = "ItemsCommand";
			public const string ItemsPath = "ItemsPath";
			public const string VisibleWhen = "VisibleWhen";
			public const string EnabledWhen = "EnabledWhen";
		}
		#endregion

		/// <summary>
		/// Built in onPropertiesSet from the same VisibleWhen property set that Command wraps in
		/// its own field, but held as a separate object; it stays null when that set is absent.
		/// </summary>
		private ConditionCollection _visibleConditions;
		private ConditionCollection _enabledConditions;

		#region properties
		public string ItemsPath()
		{
			return Properties.String(Names.ItemsPath);
		}

		public ItemsCommand ItemsPath(string itemsPath)
		{
			Properties.String(Names.ItemsPath, itemsPath);
			return this;
		}

		/// <summary>
		/// Returns null unless a VisibleWhen set was present when properties were set; it hides
		/// Command.VisibleWhen, so a call through a Command reference gets the single-condition
		/// version instead.
		/// </summary>
		public ConditionCollection VisibleWhen()
		{
			return _visibleConditions;
		}

		public ConditionCollection EnabledWhen()
		{
			return _enabledConditions;
		}
		#endregion

		#region Constructor
		/// <summary>
		/// The name passed here matches the nameof(ItemsCommand) case that CommandCollection uses
		/// to rebuild this type from a property set.
		/// </summary>
		public ItemsCommand() : base("ItemsCommand") {}
		public ItemsCommand(PropertyCollection propertyCollection) : base(propertyCollection) {}
		#endregion // Constructor

		/// <summary>
		/// Calls the base first so Command's own wrappers are built, then wraps only the condition
		/// sets that exist; a missing set leaves the matching field unchanged.
		/// </summary>
		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();

			var properties = Properties.Properties(Names.VisibleWhen);
			if (properties != null) _visibleConditions = new ConditionCollection(properties);

			properties = Properties.Properties(Names.EnabledWhen);
			if (properties != null) _enabledConditions = new ConditionCollection(properties);
		}
	}

    public class Command : Propertied, IBuild
    {
        #region Names
        private static class Names
        {
			public const string Command = "Command";
			public const string Actors = "Actors";
            public const string DenyActors = "DenyActors";
            public const string Name = "Name";
			public const string Label = "Label";
			public const string Directives = "Directives";
			public const string DisablePersistence = "DisablePersistence";
			public const string DisableValidation = "DisableValidation";
			public const string VisibleWhen = "VisibleWhen";
			public const string EnabledWhen = "EnabledWhen";
			public const string Rebind = "Rebind";
			public const string Action = "Action";
			public const string GroupName = "GroupName";
			public const string Prompt = "Prompt";
			public const string Sets = "Sets";
		}
		#endregion

		protected DirectiveCollection _directives;
		protected ConditionCollection _visibleWhen;
		protected ConditionCollection _enabledWhen;
		protected Prompt _prompt;

		#region Properties
		public string Name()
        {
            return Properties.String(Names.Name);
        }

		public Command Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }

		public string Actors()
		{
			return Properties.String(Names.Actors);
		}

		public Command Actors(string actors)
		{
			Properties.String(Names.Actors, actors);
			return this;
		}

        public string DenyActors()
        {
            return Properties.String(Names.DenyActors);
        }

        public Command DenyActors(string denyActors)
        {
            Properties.String(Names.DenyActors, denyActors);
            return this;
        }
        
		public string Label()
        {
            return Properties.String(Names.Label);
        }

        public Command Label(string label)
        {
            Properties.String(Names.Label, label);
            return this;
        }

		public string GroupName()
		{
			return Properties.String(Names.GroupName);
		}

		public Command GroupName(string groupName)
		{
			Properties.String(Names.GroupName, groupName);
			return this;
		}

		public string Action()
        {
            return Properties.String(Names.Action);
        }

        public Command Action(string action)
        {
            Properties.String(Names.Action, action);
            return this;
        }

		/// <summary>
		/// Three-state: null when the entry is absent, so callers can tell an unset flag from an
		/// explicit false; the same holds for DisableValidation and Rebind.
		/// </summary>
		public Nullable<bool> DisablePersistence()
		{
			return Properties.BoolOrDefault(Names.DisablePersistence, default(Nullable<bool>));
		}

		public Command DisablePersistence(Nullable<bool> disablePersistence)
		{
			Properties.Bool(Names.DisablePersistence, disablePersistence);
			return this;
		}

		public Nullable<bool> DisableValidation()
		{
			return Properties.BoolOrDefault(Names.DisableValidation, default(Nullable<bool>));
		}

		public Command DisableValidation(Nullable<bool> disableValidation)
		{
			Properties.Bool(Names.DisableValidation, disableValidation);
			return this;
		}

		public Nullable<bool> Rebind()
		{
			return Properties.BoolOrDefault(Names.Rebind, default(Nullable<bool>));
		}

		public Command Rebind(Nullable<bool> rebind)
		{
			Properties.Bool(Names.Rebind, rebind);
			return this;
		}

		public string Sets()
		{
			return Properties.String(Names.Sets);
		}

		public Command Sets(string sets)
		{
			Properties.String(Names.Sets, sets);
			return this;
		}

		/// <summary>
		/// Creates the backing collection on first use, then adds the directive to it.
		/// </summary>
		public Command Directive(Directive directive)
		{
			createDirectives();
			_directives.Add(directive);
			return this;
		}

		/// <summary>
		/// The collection wraps a nested property set obtained from Properties.New under the
		/// Directives name, and is created only once.
		/// </summary>
		private void createDirectives()
		{
			if (_directives == null)
			{
				_directives = new DirectiveCollection(Properties.New(Names.Directives));
			}
		}

		/// <summary>
		/// Needs the collection to exist, from Directive, Prepare or a loaded Directives set;
		/// otherwise _directives is null and this throws NullReferenceException.
		/// </summary>
		public Command RemoveDirective(Directive directive)
		{
			_directives.Remove(directive);
			return this;
		}

		public IOrdered<Directive> Directives()
		{
			// Typing the local as IOrdered lets the ?? operator fall back to the shared empty
			// instance, so callers never get null.
			IOrdered<Directive> directives = _directives;
			return directives ?? OrderedHelper<Directive>.Empty;
		}

		public Condition VisibleWhen()
		{
			// Holds one condition in practice because the setter clears before adding; this
			// returns that condition, or null when none was set or loaded.
			return _visibleWhen == null ? null : _visibleWhen.FirstOrDefault();
		}

		public Command VisibleWhen(Condition visibleWhen)
		{
			// The first call creates the collection over a new VisibleWhen property set; later
			// calls clear it, so setting A and then B leaves only B.
			if (_visibleWhen == null) _visibleWhen = new ConditionCollection(Properties.New(Names.VisibleWhen));
			else _visibleWhen.Clear();
			_visibleWhen.Add(visibleWhen);
			return this;
		}

		public Condition EnabledWhen()
		{
			return _enabledWhen == null ? null : _enabledWhen.FirstOrDefault();
		}

		public Command EnabledWhen(Condition enabledWhen)
		{
			// Same replace-not-append rule as the VisibleWhen setter.
			if (_enabledWhen == null) _enabledWhen = new ConditionCollection(Properties.New(Names.EnabledWhen));
			else _enabledWhen.Clear();
			_enabledWhen.Add(enabledWhen);
			return this;
		}

		public Prompt Prompt()
		{
			return _prompt;
		}

		public Command Prompt(Prompt prompt)
		{
			_prompt = prompt;
			// Keeps the nested Prompt property set in step with the wrapper; passing null stores
			// null under Prompt as well as clearing the field.
			Properties.Properties(Names.Prompt, prompt != null ? prompt.Properties : null);
			return this;
		}
        #endregion

        #region Constructor
        public Command() : base("Command") { }
        public Command(string name) : base(name) {}
        public Command(PropertyCollection propertyCollection) : base(propertyCollection) {}
		#endregion // Constructor

		/// <summary>
		/// Rebuilds each wrapper only from nested sets that are present; sets absent from the
		/// loaded properties leave the matching field as it was.
		/// </summary>
		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();
			var properties = Properties.Properties(Names.Directives);
			if (properties != null) _directives = new DirectiveCollection(properties);

			properties = Properties.Properties(Names.VisibleWhen);
			if (properties != null) _visibleWhen = new ConditionCollection(properties);

			properties = Properties.Properties(Names.EnabledWhen);
			if (properties != null) _enabledWhen = new ConditionCollection(properties);

			properties = Properties.Properties(Names.Prompt);
			if (properties != null) _prompt = new Prompt(properties);
		}

		/// <summary>
		/// Makes sure a directive collection exists before building, even if no directive was ever
		/// added.
		/// </summary>
		void IBuild.Prepare()
		{
			createDirectives();
		}
	}

    public class CommandCollection : PropertiedCollection<Command>
    {
        private static class Names
        {
            public const string Commands = "Commands";
        }

        public CommandCollection() : base("Commands", createCommand) {}
		public CommandCollection(PropertyCollection properties) : base(properties, createCommand) {}
        /// <summary>
        /// Chooses the type by the property set's name, Command or ItemsCommand; any other name
        /// throws a DefinitionException that includes that name.
        /// </summary>
        private static Command createCommand(PropertyCollection properties)
        {
            switch (properties.PropertyName)
            {
				case nameof(Command):
					return new Command(properties);
				case nameof(ItemsCommand):
					return new ItemsCommand(properties);
				default:
					throw new DefinitionException($"Unknown command {properties.PropertyName}");
            }
        }
    }
}
