/*
 * Holds the definition of a step. It has a name, a save-new flag, report actors, seven ordered
 * child collections (views, commands, item actions, items actions, map definitions, task
 * definitions and event handlers) and seven optional StepAction slots: delete, edit, history,
 * process, save, send and view. Each child collection wraps a named sub-collection of Properties
 * and is cached in a field. The field is filled either by the PropertyCollection constructor from
 * stored data, or lazily by an adder or IBuild.Prepare through the matching create method.
 * Collection readers return OrderedHelper's Empty list instead of null.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using System.Linq;

namespace alnevan.galnelio.hub.definition
{
    public class Step : Propertied, IBuild
    {
        private static class Names
        {
            public const string Step = "Step";
            public const string Name = "Name";
            public const string Views = "Views";
            public const string Commands = "Commands";
            public const string ItemActions = "ItemActions";
            public const string ItemsActions = "ItemsActions";
            public const string MapDefs = "MapDefs";
            public const string TaskDefs = "TaskDefs";
            public const string OnEvents = "OnEvents";
            public const string OnEnters = "OnEnters";
            public const string DisableSaveNew = "DisableSaveNew";
            public const string CreateReportActors = "CreateReportActors";

            public const string Delete = "Delete";
            public const string Edit = "Edit";
            public const string History = "History";
            public const string Process = "Process";
            public const string Save = "Save";
            public const string Send = "Send";
            public const string View = "View";
        }

        /// <summary>
        /// Each collection field starts null and is assigned at most once. The constructor sets it
        /// when its block is stored, and its create method checks for null first, so repeated adds
        /// reuse the same collection.
        /// </summary>
        private StepViewCollection _views;
        private CommandCollection _commands;
        private MapDefCollection _mapDefs;
        private TaskDefCollection _taskDefs;
        private OnEventCollection _onEvents;
        private ItemActionCollection _itemActions;
        private ItemsActionCollection _itemsActions;

        /// <summary>
        /// Each action slot mirrors a sub-collection stored under the matching key, such as Delete
        /// or Save. A slot stays null unless its setter or the constructor fills it, and Prepare
        /// never creates one.
        /// </summary>
        private StepAction _delete;
        private StepAction _edit;
        private StepAction _history;
        private StepAction _process;
        private StepAction _save;
        private StepAction _send;
        private StepAction _view;

        //
        // Views
        //
        public Step AddView(StepView view)
        {
            // createViews must run first because _views is still null for a Step built with the
            // parameterless constructor or without a stored Views block.
            createViews();

            _views.Add(view);
            return this;
        }
        private void createViews()
        {
            if (_views == null)
            {
                _views = new StepViewCollection(Properties.New(Names.Views));
            }
        }
        public Step RemoveView(StepView view)
        {
            // Null-conditional, so removing a view from a Step that has no views does nothing.
            _views?.Remove(view);
            return this;
        }
        public IOrdered<StepView> Views()
        {
            return _views ?? OrderedHelper<StepView>.Empty;
        }
        public bool HasView(string action)
        {
            // Matches on each view's Action string with ordinal, case-sensitive ==. Given views
            // with actions view actions/view/a and view actions/view/b, HasView("view
            // actions/view/b") is true and HasView("View actions/view/b") is false. With no views
            // collection, null != null is false.
            return _views?.FirstOrDefault(v => v.Action() == action) != null;
        }

        //
        // Commands
        //
        public Step Command(Command command)
        {
            // The first Command call builds the collection over Properties.New(Names.Commands);
            // later calls reuse it.
            createCommands();

            _commands.Add(command);
            return this;
        }
        private void createCommands()
        {
            if (_commands == null)
            {
                _commands = new CommandCollection(Properties.New(Names.Commands));
            }
        }
        public Step RemoveCommand(Command command)
        {
            // Unlike RemoveView, this dereferences _commands directly. It needs a prior Command
            // call, Prepare or a stored Commands block.
            _commands.Remove(command);
            return this;
        }
        public IOrdered<Command> Commands()
        {
            return _commands ?? OrderedHelper<Command>.Empty;
        }

        //
        // ItemActions
        //
        public IOrdered<ItemAction> ItemActions()
        {
            return _itemActions ?? OrderedHelper<ItemAction>.Empty;
        }
        /// <summary>
        /// Called only from Prepare. No method here adds an item action, so entries come from a
        /// stored ItemActions block; ItemsActions works the same way.
        /// </summary>
        private void createItemActions()
        {
            if (_itemActions == null)
            {
                _itemActions = new ItemActionCollection(Properties.New(Names.ItemActions));
            }
        }

        //
        // ItemsActions
        //
        public IOrdered<ItemsAction> ItemsActions()
        {
            return _itemsActions ?? OrderedHelper<ItemsAction>.Empty;
        }
        private void createItemsActions()
        {
            if (_itemsActions == null)
            {
                _itemsActions = new ItemsActionCollection(Properties.New(Names.ItemsActions));
            }
        }

        //
        // MapDefs
        //
        public Step MapDef(MapDef mapDef)
        {
            createMapDefs();
            _mapDefs.Add(mapDef);
            return this;
        }
        private void createMapDefs()
        {
            if (_mapDefs == null)
            {
                _mapDefs = new MapDefCollection(Properties.New(Names.MapDefs));
            }
        }
        public Step RemoveMapDef(MapDef mapDef)
        {
            // Same precondition as RemoveCommand: the map definitions collection must already
            // exist.
            _mapDefs.Remove(mapDef);
            return this;
        }
        public IOrdered<MapDef> MapDefs()
        {
            return _mapDefs ?? OrderedHelper<MapDef>.Empty;
        }

        //
        // TaskDefs
        //
        public Step TaskDef(TaskDef taskDef)
        {
            createTaskDefs();
            _taskDefs.Add(taskDef);
            return this;
        }
        private void createTaskDefs()
        {
            if (_taskDefs == null)
            {
                _taskDefs = new TaskDefCollection(Properties.New(Names.TaskDefs));
            }
        }
        public Step RemoveTaskDef(TaskDef taskDef)
        {
            // Same precondition as RemoveCommand: the task definitions collection must already
            // exist.
            _taskDefs.Remove(taskDef);
            return this;
        }
        public IOrdered<TaskDef> TaskDefs()
        {
            return _taskDefs ?? OrderedHelper<TaskDef>.Empty;
        }

        //
        // Name
        //
        public string Name()
        {
            return Properties.String(Names.Name);
        }
        public Step Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }

        //
        // DisableSaveNew
        //
        /// <summary>
        /// Default is false.  Default behavior is to allow a user to save a new entity while
        /// executing a task in a non-initial step.  Setting DisableSaveNew to true changes this behavior so
        /// that the new button remains disabled until a transition is made to the action's initial step. 
        /// </summary>
        public bool DisableSaveNew()
        {
            // Passes false as the default and unwraps with .Value, so this getter returns a plain
            // bool.
            return Properties.BoolOrDefault(Names.DisableSaveNew, false).Value;
        }
        public Step DisableSaveNew(bool disable)
        {
            Properties.Bool(Names.DisableSaveNew, disable);
            return this;
        }
        //
        // CreateReportActors
        //
        public string CreateReportActors()
        {
            return Properties.String(Names.CreateReportActors);
        }
        /// <summary>
        /// Stored and returned as a raw string; nothing here parses the actor list.
        /// </summary>
        public Step CreateReportActors(string actors)
        {
            Properties.String(Names.CreateReportActors, actors);
            return this;
        }

        //
        // OnEvents
        //
        public IOrdered<OnEvent> OnEvents()
        {
            return _onEvents ?? OrderedHelper<OnEvent>.Empty;
        }
        public Step OnEvent(OnEvent onEvent)
        {
            createOnEvents();
            _onEvents.Add(onEvent);
            return this;
        }
        private void createOnEvents()
        {
            if (_onEvents == null)
            {
                _onEvents = new OnEventCollection(Properties.New(Names.OnEvents));
            }
        }
        public Step RemoveOnEvent(OnEvent onEvent)
        {
            // Same precondition as RemoveCommand: the event handler collection must already exist.
            _onEvents.Remove(onEvent);
            return this;
        }

        //
        // Providers
        //
        public StepAction Delete()
        {
            // Returns the cached field, which the constructor or the Delete setter fills, rather
            // than reading Properties again.
            return _delete;
        }
        public Step Delete(StepAction delete)
        {
            _delete = delete;
            // Keeps the field and the stored Delete block in step. When delete is null,
            // delete?.Properties passes null along. The other six slot setters follow the same
            // pattern under their own keys.
            Properties.Properties(Names.Delete, delete?.Properties);
            return this;
        }
        public StepAction Edit()
        {
            return _edit;
        }
        public Step Edit(StepAction edit)
        {
            _edit = edit;
            Properties.Properties(Names.Edit, edit?.Properties);
            return this;
        }
        public StepAction History()
        {
            return _history;
        }
        public Step History(StepAction history)
        {
            _history = history;
            Properties.Properties(Names.History, history?.Properties);
            return this;
        }
        public StepAction Process()
        {
            return _process;
        }
        public Step Process(StepAction process)
        {
            _process = process;
            Properties.Properties(Names.Process, process?.Properties);
            return this;
        }
        public StepAction Save()
        {
            return _save;
        }
        public Step Save(StepAction save)
        {
            _save = save;
            Properties.Properties(Names.Save, save?.Properties);
            return this;
        }
        public StepAction Send()
        {
            return _send;
        }
        public Step Send(StepAction send)
        {
            _send = send;
            Properties.Properties(Names.Send, send?.Properties);
            return this;
        }
        public StepAction View()
        {
            return _view;
        }
        public Step View(StepAction view)
        {
            _view = view;
            Properties.Properties(Names.View, view?.Properties);
            return this;
        }

        //
        // ctors
        //
        public Step() : base(Names.Step) { }

        /// <summary>
        /// Step has no onPropertiesSet override, so all wrappers over stored data are built here,
        /// once per construction. The parameterless constructor builds none of them.
        /// </summary>
        public Step(PropertyCollection properties) : base(properties)
        {
            // Each child collection is wrapped only if its block is stored. For example, a stored
            // Commands block with two entries yields Commands() of two items, while a missing
            // MapDefs block leaves MapDefs() returning the Empty list.
            PropertyCollection viewPC = properties.Properties(Names.Views);
            if (viewPC != null)
                _views = new StepViewCollection(viewPC);

            PropertyCollection commandsPC = properties.Properties(Names.Commands);
            if (commandsPC != null)
                _commands = new CommandCollection(commandsPC);

            PropertyCollection itemActionsPC = properties.Properties(Names.ItemActions);
            if (itemActionsPC != null)
                _itemActions = new ItemActionCollection(itemActionsPC);

            PropertyCollection itemsActionsPC = properties.Properties(Names.ItemsActions);
            if (itemsActionsPC != null)
                _itemsActions = new ItemsActionCollection(itemsActionsPC);

            PropertyCollection taskDefsPC = properties.Properties(Names.TaskDefs);
            if (taskDefsPC != null)
                _taskDefs = new TaskDefCollection(taskDefsPC);

            PropertyCollection mapDefsPC = properties.Properties(Names.MapDefs);
            if (mapDefsPC != null)
                _mapDefs = new MapDefCollection(mapDefsPC);

            PropertyCollection onEventsPC = properties.Properties(Names.OnEvents);
            if (onEventsPC != null)
                _onEvents = new OnEventCollection(onEventsPC);

            // Each stored action block becomes a new StepAction. A stored Save block gives Save()
            // a non-null result, while Send() stays null when no Send block exists.
            PropertyCollection deletePC = Properties.Properties(Names.Delete);
            if (deletePC != null)
                _delete = new StepAction(deletePC);

            PropertyCollection editPC = Properties.Properties(Names.Edit);
            if (editPC != null)
                _edit = new StepAction(editPC);

            PropertyCollection historyPC = Properties.Properties(Names.History);
            if (historyPC != null)
                _history = new StepAction(historyPC);

            PropertyCollection processPC = Properties.Properties(Names.Process);
            if (processPC != null)
                _process = new StepAction(processPC);

            PropertyCollection savePC = Properties.Properties(Names.Save);
            if (savePC != null)
                _save = new StepAction(savePC);

            PropertyCollection sendPC = Properties.Properties(Names.Send);
            if (sendPC != null)
                _send = new StepAction(sendPC);

            PropertyCollection viewPC2 = Properties.Properties(Names.View);
            if (viewPC2 != null)
                _view = new StepAction(viewPC2);

        }

        /// <summary>
        /// Creates all seven child collections, so each collection field is non-null afterward even
        /// when nothing was added. The StepAction slots are left as they are.
        /// </summary>
        void IBuild.Prepare()
        {
            createCommands();
            createItemActions();
            createItemsActions();
            createMapDefs();
            createOnEvents();
            createTaskDefs();
            createViews();
        }
    }
}
