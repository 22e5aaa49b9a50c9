/*
 * Defines an action named "Items" that holds a nested ordered list of actions, along with its own
 * source and path. The nested actions live in an "Actions" child collection. The source wrapper is
 * rebuilt in onPropertiesSet and the nested list in the constructor that takes properties.
 * Otherwise the list is created by the first Action call or by IBuild.Prepare.
 */
namespace alnevan.galnelio.hub.definition.form.action
{
    using alnevan.galnelio.collection;
    using alnevan.galnelio.property;

    using alnevan.galnelio.resourcebuilder;

    public class ItemsAction : alnevan.galnelio.hub.definition.form.action.Action, IBuild
    {
        Sourcing _from;
        /// <summary>
        /// Protected, so derived classes can read the nested list; it is null until it is created
        /// or loaded.
        /// </summary>
        protected ActionCollection _actions;

        #region Properties
        public Sourcing From()
        {
            return this._from;
        }
        public ItemsAction From(Sourcing mapData)
        {
            this.Properties.Properties(Names.From, mapData == null ? null : mapData.Properties);
            this._from = mapData;
            return this;
        }

        public string Path()
        {
            return this.Properties.String("Path");
        }
        public ItemsAction Path(string path)
        {
            this.Properties.String("Path", path);
            return this;
        }
        #endregion
        #region Actions 
        public ItemsAction Action(Action action)
        {
            this.createActions();
            this._actions.Add(action);
            return this;
        }

        public IOrdered<Action> Actions()
        {
            return (IOrdered<Action>)this._actions ?? OrderedHelper<Action>.Empty;
        }
        #endregion

        public ItemsAction()
            : base(Names.Items)
        {
        }

        /// <summary>
        /// The nested list is wrapped here rather than in onPropertiesSet, and only an existing
        /// Actions child is used.
        /// </summary>
        public ItemsAction(PropertyCollection properties)
            : base(properties)
        {
            var actions = properties.Properties("Actions");
            if (actions != null)
                this._actions = new ActionCollection(actions);
        }

        /// <summary>
        /// Here the source is rebuilt before the base call restores the condition; the two steps
        /// read separate children, so neither depends on the other.
        /// </summary>
        protected override void onPropertiesSet()
        {
            var prop = this.Properties.Properties(Names.From);

            if (prop != null)
                this._from = new Sourcing(prop);
            base.onPropertiesSet();
        }

        protected void createActions()
        {
            if (this._actions == null)
                this._actions = new ActionCollection(this.Properties.New(Names.Actions));
        }

        #region IBuild Members
        /// <summary>
        /// Guarantees a non-null nested list, backed by an empty Actions child if nothing was
        /// added.
        /// </summary>
        void IBuild.Prepare()
        {
            this.createActions();
        }
        #endregion
        static class Names
        {
            public const string Items = "Items";
            public const string From = "From";
            public const string Path = "Path";
            public const string Actions = "Actions";
        }

    }
}
