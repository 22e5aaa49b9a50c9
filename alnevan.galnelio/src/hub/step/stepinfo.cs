/*
 * Holds the permissions and nested parts of a step in a PropertyCollection. Six capability flags
 * are stored as plain booleans that read as false until set. The view event, the commands event
 * and the two lists of item actions are each cached in a field and mirrored as a nested node.
 * onPropertiesSet rebuilds all four caches from those nodes when the object is created from
 * existing properties, so the fluent setters and the loaded form agree.
 */
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.hub.command;
using alnevan.galnelio.hub.itemaction;
using alnevan.galnelio.hub.itemsaction;
using alnevan.galnelio.hub.view;
using alnevan.galnelio.property;


namespace alnevan.galnelio.hub.step
{
    public class StepInfo : Propertied
    {
        #region Names

        private static class Names
        {
            public const string StepInfo = "StepInfo";
            public const string View = "ViewEvent";
            public const string Commands = "CommandsEvent";
            public const string CanEdit = "CanEdit";
            public const string CanSend = "CanSend";
            public const string CanDelete = "CanDelete";
            public const string CanView = "CanView";
            public const string CanHistory = "CanHistory";
            public const string CanProcess = "CanProcess";
            public const string ItemActionInfos = "ItemActionInfos";
            public const string ItemsActionInfos = "ItemsActionInfos";
        }

        #endregion

        /// <summary>
        /// Cached wrappers over nested nodes. Each setter or add method updates both the field and
        /// its node, and onPropertiesSet refills them, so a field should not be assigned without
        /// also writing the matching node.
        /// </summary>
        private ViewEvent _view;
        private CommandsEvent _commands;
        private ItemActionInfoCollection _itemActionInfos;
        private ItemsActionInfoCollection _itemsActionInfos;

        public bool CanEdit()
        {
            // BoolOrDefault with false means a missing CanEdit reads as false; every Can flag
            // below behaves the same way.
            return Properties.BoolOrDefault(Names.CanEdit, false).Value;
        }

        public StepInfo CanEdit(bool canEdit)
        {
            Properties.Bool(Names.CanEdit, canEdit);

            return this;
        }

        public bool CanSend()
        {
            return Properties.BoolOrDefault(Names.CanSend, false).Value;
        }

        public StepInfo CanSend(bool canSend)
        {
            Properties.Bool(Names.CanSend, canSend);

            return this;
        }

        public bool CanDelete()
        {
            return Properties.BoolOrDefault(Names.CanDelete, false).Value;
        }

        public StepInfo CanDelete(bool canDelete)
        {
            Properties.Bool(Names.CanDelete, canDelete);

            return this;
        }

        public bool CanView()
        {
            return Properties.BoolOrDefault(Names.CanView, false).Value;
        }

        public StepInfo CanView(bool canView)
        {
            Properties.Bool(Names.CanView, canView);

            return this;
        }

        public bool CanHistory()
        {
            return Properties.BoolOrDefault(Names.CanHistory, false).Value;
        }

        public StepInfo CanHistory(bool canHistory)
        {
            Properties.Bool(Names.CanHistory, canHistory);

            return this;
        }

        public bool CanProcess()
        {
            return Properties.BoolOrDefault(Names.CanProcess, false).Value;
        }

        public StepInfo CanProcess(bool canProcess)
        {
            Properties.Bool(Names.CanProcess, canProcess);

            return this;
        }


        public ViewEvent View()
        {
            return _view;
        }

        public StepInfo View(ViewEvent view)
        {
            _view = view;
            // Passing null stores null under the ViewEvent name, matching the cleared field.
            Properties.Properties(Names.View, view != null ? view.Properties : null);

            return this;
        }

        public CommandsEvent Commands()
        {
            return _commands;
        }

        public StepInfo Commands(CommandsEvent commands)
        {
            _commands = commands;
            Properties.Properties(Names.Commands, commands != null ? commands.Properties : null);


            return this;
        }

        public IEnumerable<ItemActionInfo> ItemActionInfos()
        {
            // Returns an empty sequence rather than null when no item action was added or loaded,
            // so callers can enumerate without a check.
            return _itemActionInfos ?? Enumerable.Empty<ItemActionInfo>();
        }

        public StepInfo ItemAction(ItemActionInfo itemActionInfo)
        {
            // The collection and its ItemActionInfos node are created on the first add only, so an
            // object with no item actions carries no such node.
            if (_itemActionInfos == null)
                _itemActionInfos = new ItemActionInfoCollection(Properties.New(Names.ItemActionInfos));
            _itemActionInfos.Add(itemActionInfo);

            return this;
        }

        public IEnumerable<ItemsActionInfo> ItemsActionInfos()
        {
            return _itemsActionInfos ?? Enumerable.Empty<ItemsActionInfo>();
        }

        public StepInfo ItemsAction(ItemsActionInfo itemsActionInfo)
        {
            // Same lazy creation as ItemAction, under the ItemsActionInfos node.
            if (_itemsActionInfos == null)
                _itemsActionInfos = new ItemsActionInfoCollection(Properties.New(Names.ItemsActionInfos));
            _itemsActionInfos.Add(itemsActionInfo);

            return this;
        }

        public StepInfo() : base(Names.StepInfo)
        {
        }

        public StepInfo(PropertyCollection properties) : base(properties)
        {
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            // Each nested node is optional. A missing one leaves its field as it is, which is null
            // on a freshly loaded object; the list getters turn that null into an empty sequence,
            // while View() and Commands() return it as null.
            var viewProperties = Properties.Properties(Names.View);
            if (viewProperties != null)
                _view = new ViewEvent(viewProperties);

            var commandsProperties = Properties.Properties(Names.Commands);
            if (commandsProperties != null)
                _commands = new CommandsEvent(commandsProperties);

            var itemActionInfosProperties = Properties.Properties(Names.ItemActionInfos);
            if (itemActionInfosProperties != null)
                _itemActionInfos = new ItemActionInfoCollection(itemActionInfosProperties);

            var itemsActionInfosProperties = Properties.Properties(Names.ItemsActionInfos);
            if (itemsActionInfosProperties != null)
            {
                _itemsActionInfos = new ItemsActionInfoCollection(itemsActionInfosProperties);
            }
        }
    }
}
