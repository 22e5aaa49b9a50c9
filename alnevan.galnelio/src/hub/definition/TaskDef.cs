/*
 * Describes a task definition whose scalar settings live in its property collection, alongside
 * eight child collections of nested task definitions, commands, messages, map definitions,
 * portable views, event handlers, assignments and mappings. Each child collection is backed by its
 * own named sub-collection inside this definition's properties. A collection is created on the
 * first add, rebuilt by onPropertiesSet when loaded properties contain it, or forced into
 * existence by IBuild.Prepare. Readers never create anything; until a collection exists they
 * return a shared empty sequence. Fluent methods return this, so additions can be chained.
 */
using System.Collections.Generic;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.assignment;
using alnevan.galnelio.hub.definition.mapping;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;

namespace alnevan.galnelio.hub.definition
{
	public partial class TaskDef : Propertied, IBuild
	{
		#region Names

		/// <summary>
		/// TaskDefs is built from TaskDef, so it reads "TaskDefs". It names the sub-collection that
		/// holds nested task definitions.
		/// </summary>
		private static class Names
		{
			public const string TaskDef = "TaskDef";
			public const string TaskDefs    = TaskDef + "s";
			public const string Name        = "Name";
			public const string Label       = "Label";

			public const string ViewDef     = "ViewDef";
			public const string EntityDef   = "EntityDef";
			public const string MapDef      = "MapDef";

			public const string Commands    = "Commands";
			public const string Messages    = "Messages";
			public const string MapDefs     = "MapDefs";
			public const string PortableViews = "PortableViews";
			public const string OnEvents = "OnEvents";

			public const string Assignments = "Assignments";
			public const string Mappings    = "Mappings";

			public const string Group = "Group";
		}

		#endregion

		/* Child collections */
		#region Child collections

		private TaskDefCollection _taskDefs;
		/// <summary>
		/// Each field stays null until first add, load or Prepare. The matching reader substitutes
		/// OrderedHelper's empty sequence while the field is null.
		/// </summary>
		private CommandCollection _commands;
		private MessageCollection _messages;
		private MapDefCollection _mapDefs;
		private PortableViewCollection _portableViews;
		private OnEventCollection _onEvents;
		private AssignmentCollection _assignments;
		private MappingCollection _mappings;

		#endregion

		#region Properties

		public string Name()       { return Properties.String(Names.Name); }
		public TaskDef Name(string name)
		{
			Properties.String(Names.Name, name); return this;
		}

		public string Label()      { return Properties.String(Names.Label); }
		public TaskDef Label(string label)
		{
			Properties.String(Names.Label, label); return this;
		}

		public string ViewDef()    { return Properties.String(Names.ViewDef); }
		public TaskDef ViewDef(string viewDef)
		{
			Properties.String(Names.ViewDef, viewDef); return this;
		}

		public string EntityDef()  { return Properties.String(Names.EntityDef); }
		public TaskDef EntityDef(string entityDef)
		{
			Properties.String(Names.EntityDef, entityDef); return this;
		}

		public string MapDef()     { return Properties.String(Names.MapDef); }
		public TaskDef MapDef(string mapDef)
		{
			Properties.String(Names.MapDef, mapDef); return this;
		}

		public string Group()      { return Properties.String(Names.Group); }
		public TaskDef Group(string group)
		{
			Properties.String(Names.Group, group); return this;
		}

		/// <summary>
		/// A shared empty sequence is returned instead of null, so callers can iterate without
		/// checks, and reading never adds a sub-collection to the properties.
		/// </summary>
		public IOrdered<MapDef> MapDefs()
		{
			return _mapDefs ?? OrderedHelper<MapDef>.Empty;
		}

		/// <summary>
		/// This overload appends a MapDef object to the child collection. The string overload above
		/// sets the single MapDef name property instead.
		/// </summary>
		public TaskDef MapDef(MapDef mapDef)
		{
			createMapDefs();

			_mapDefs.Add(mapDef);

			return this;
		}

		/// <summary>
		/// Properties.New adds a fresh named sub-collection to this definition's properties, so
		/// added items are stored with it. The null check stops a repeat call from replacing a
		/// collection that already holds items.
		/// </summary>
		private void createMapDefs()
		{
			if (_mapDefs != null) return;

			_mapDefs = new MapDefCollection(Properties.New(Names.MapDefs));
		}

		/// <summary>
		/// The collection must already exist, through an earlier add, onPropertiesSet finding
		/// stored entries, or Prepare; otherwise the field is still null.
		/// </summary>
		public TaskDef RemoveMapDef(MapDef mapDef)
		{
			_mapDefs.Remove   (mapDef);

			return this;
		}


		public IOrdered<Assignment> Assignments()
		{
			return _assignments ?? OrderedHelper<Assignment>.Empty;
		}

		public TaskDef Assignment(Assignment assignment)
		{
			createAssignments();

			_assignments.Add(assignment);

			return this;
		}

		private void createAssignments()
		{
			if (_assignments != null) return;

			_assignments = new AssignmentCollection(Properties.New(Names.Assignments));
		}

		/// <summary>
		/// Has the same precondition as the other Remove methods: the collection must already
		/// exist.
		/// </summary>
		public TaskDef RemoveAssignment(Assignment assignment)
		{
			_assignments.Remove(assignment);

			return this;
		}


		public TaskDef Mapping(Mapping mapping)
		{
			createMappings();

			_mappings.Add(mapping);

			return this;
		}

		private void createMappings()
		{
			if (_mappings != null) return;

			_mappings = new MappingCollection(Properties.New(Names.Mappings));
		}

		public TaskDef RemoveMapping(Mapping mapping)
		{
			_mappings.Remove(mapping);

			return this;
		}

		public IOrdered<Mapping> Mappings()
		{
			return _mappings ?? OrderedHelper<Mapping>.Empty;
		}


		/// <summary>
		/// Task definitions can nest: this collection holds child TaskDef instances, each with its
		/// own children.
		/// </summary>
		public IOrdered<TaskDef> TaskDefs()
		{
			return _taskDefs ?? OrderedHelper<TaskDef>.Empty;
		}

		public TaskDef AddTaskDef(TaskDef taskDef)
		{
			createTaskDefs();

			_taskDefs.Add(taskDef);

			return this;
		}

		private void createTaskDefs()
		{
			if (_taskDefs != null) return;

			_taskDefs = new TaskDefCollection(Properties.New(Names.TaskDefs));
		}

		public TaskDef RemoveTaskDef(TaskDef taskDef)
		{
			_taskDefs.Remove(taskDef);

			return this;
		}

		public IOrdered<Command> Commands()
		{
			return _commands ?? OrderedHelper<Command>.Empty;
		}

		public TaskDef Command(Command command)
		{
			createCommands();

			_commands.Add(command);

			return this;
		}

		private void createCommands()
		{
			if (_commands != null) return;

			_commands = new CommandCollection(Properties.New(Names.Commands));
		}

		public IOrdered<Message> Messages()
		{
			return _messages ?? OrderedHelper<Message>.Empty;
		}

		public TaskDef Message(Message message)
		{
			createMessages();

			_messages.Add(message);

			return this;
		}

		private void createMessages()
		{
			if (_messages != null) return;

			_messages = new MessageCollection(Properties.New(Names.Messages));
		}

		/// <summary>
		/// Requires the command collection to exist, which happens only after Command, a load
		/// containing Commands, or Prepare.
		/// </summary>
		public TaskDef RemoveCommand(Command command)
		{
			_commands.Remove(command);

			return this;
		}

		public IOrdered<PortableView> PortableViews()
		{
			return _portableViews ?? OrderedHelper<PortableView>.Empty;
		}

		public TaskDef PortableView(PortableView portableView)
		{
			createPortableViews();

			_portableViews.Add(portableView);

			return this;
		}

		private void createPortableViews()
		{
			if (_portableViews != null) return;

			_portableViews = new PortableViewCollection(Properties.New(Names.PortableViews));
		}

		public TaskDef RemovePortableView(PortableView portableView)
		{
			_portableViews.Remove(portableView);

			return this;
		}

		public IOrdered<OnEvent> OnEvents()
		{
			return _onEvents ?? OrderedHelper<OnEvent>.Empty;
		}

		public TaskDef OnEvent(OnEvent onEvent)
		{
			createOnEvents();

			_onEvents.Add(onEvent);

			return this;
		}

		private void createOnEvents()
		{
			if(_onEvents != null) return;

			_onEvents = new OnEventCollection(Properties.New(Names.OnEvents));
		}

		public TaskDef RemoveOnEvent(OnEvent onEvent)
		{
			_onEvents.Remove(onEvent);

			return this;
		}

		#endregion

		#region Construction

		public TaskDef() : base(Names.TaskDef) { }
		public TaskDef(PropertyCollection properties) : base(properties) { }

		#endregion

		#region Overridden methods

		/// <summary>
		/// Runs after a property collection is attached, for example on load. Each child wrapper is
		/// rebuilt only where its named sub-collection is present. A missing one leaves that field
		/// as it was, null for a freshly constructed definition, so its reader keeps returning the
		/// empty sequence.
		/// </summary>
		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();

			var sortedTaskDefs = Properties.Properties(Names.TaskDefs);
			if (sortedTaskDefs != null)
				_taskDefs = new TaskDefCollection(sortedTaskDefs);

			var sortedCommands = Properties.Properties(Names.Commands);
			if (sortedCommands != null)
				_commands = new CommandCollection(sortedCommands);

			var sortedMessages = Properties.Properties(Names.Messages);
			if (sortedMessages != null)
				_messages = new MessageCollection(sortedMessages);

			var sortedMapDefs = Properties.Properties(Names.MapDefs);
			if (sortedMapDefs != null)
				_mapDefs = new MapDefCollection(sortedMapDefs);

			var sortedPortableViews = Properties.Properties(Names.PortableViews);
			if(sortedPortableViews != null)
				_portableViews = new PortableViewCollection(sortedPortableViews);

			var sortedOnEvents = Properties.Properties(Names.OnEvents);
			if(sortedOnEvents != null)
				_onEvents = new OnEventCollection(sortedOnEvents);

			var sortedAssignments = Properties.Properties(Names.Assignments);
			if (sortedAssignments != null)
				_assignments = new AssignmentCollection(sortedAssignments);

			var sortedMappings = Properties.Properties(Names.Mappings);
			if (sortedMappings != null)
				_mappings = new MappingCollection(sortedMappings);
		}

		#endregion

		/// <summary>
		/// Creates every child collection. Afterwards every reader returns a live collection and
		/// every Remove call has a target. Each create step does nothing if its collection already
		/// exists, so calling Prepare again is harmless.
		/// </summary>
		void IBuild.Prepare()
		{
			createAssignments();
			createCommands();
			createMapDefs();
			createMappings();
			createMessages();
			createOnEvents();
			createPortableViews();
			createTaskDefs();
		}
	}
}
