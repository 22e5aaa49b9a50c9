/*
 * Describes a form operation: a name, a label and optional flags stored directly in its
 * properties, plus an ordered list of actions and one optional enabled condition and one optional
 * visible condition, each kept in a child collection. Each child collection is wrapped by a field
 * that is built when onPropertiesSet finds the child, or created lazily the first time a setter
 * needs it. Getters return an empty list or null while a field is unset, and IBuild.Prepare
 * creates only the actions list.
 */
namespace alnevan.galnelio.hub.definition.form
{
    using alnevan.galnelio.collection;
    using alnevan.galnelio.hub.condition;
    using alnevan.galnelio.hub.definition.form.action;
    using alnevan.galnelio.property;
    using System.Linq;

    using alnevan.galnelio.resourcebuilder;

    public class Operation : Propertied, IBuild
    {
        /// <summary>
        /// Each field wraps one child collection of Properties under the key given in Names; the
        /// two condition collections hold at most one condition when written through their setters.
        /// </summary>
        ActionCollection _actions;
        ConditionCollection _enabledWhen;
        ConditionCollection _visibleWhen;

        #region Properties
        public string Name()
        {
            return this.Properties.String("Name");
        }
        public Operation Name(string name)
        {
            this.Properties.String("Name", name);
            return this;
        }

        public string Label()
        {
            return this.Properties.String("Label");
        }
        public Operation Label(string label)
        {
            this.Properties.String("Label", label);
            return this;
        }

        /// <summary>
        /// Three-state: null when the property was never written, otherwise the stored flag.
        /// </summary>
        public bool? DisableValidation()
        {
            return this.Properties.BoolOrDefault("DisableValidation", null);
        }
        public Operation DisableValidation(bool? disableValidation)
        {
            this.Properties.Bool("DisableValidation", disableValidation);
            return this;
        }
        #endregion

        #region Actions
        public Operation Action(Action action)
        {
            this.createActions();
            this._actions.Add(action);
            return this;
        }

        public IOrdered<Action> Actions()
        {
            // The cast gives both operands of ?? the same interface type, so an unset field
            // returns the shared empty list.
            return (IOrdered<Action>)this._actions ?? OrderedHelper<Action>.Empty;
        }
        #endregion
        #region EnabledWhen
        /// <summary>
        /// Reports only the first entry of the collection, or null when the collection was never
        /// created or is empty.
        /// </summary>
        public Condition EnabledWhen()
        {
            var conditions = this._enabledWhen;
            return conditions == null
                ? null
                : conditions.FirstOrDefault();
        }

        /// <summary>
        /// Replacing works by clearing and then adding, so the collection never holds more than one
        /// condition through this setter. Passing null to an operation that already had a condition
        /// empties the child collection but leaves it in the properties; passing null to a fresh
        /// operation creates nothing.
        /// </summary>
        public Operation EnabledWhen(Condition enabledWhen)
        {
            if (this._enabledWhen != null)
                this._enabledWhen.Clear();
            if (enabledWhen != null)
            {
                if (this._enabledWhen == null)
                    this._enabledWhen = new ConditionCollection(this.Properties.New(Names.EnabledWhen));
                this._enabledWhen.Add(enabledWhen);
            }

            return this;
        }
        #endregion
        #region VisibleWhen
        public Condition VisibleWhen()
        {
            var conditions = this._visibleWhen;
            return conditions == null
                ? null
                : conditions.FirstOrDefault();
        }

        /// <summary>
        /// Follows the same replace-by-clearing rules as EnabledWhen, applied to the VisibleWhen
        /// child collection.
        /// </summary>
        public Operation VisibleWhen(Condition visibleWhen)
        {
            if (this._visibleWhen != null)
                this._visibleWhen.Clear();

            if (visibleWhen != null)
            {
                if (this._visibleWhen == null)
                    this._visibleWhen = new ConditionCollection(this.Properties.New(Names.VisibleWhen));
                this._visibleWhen.Add(visibleWhen);
            }

            return this;
        }
        #endregion
        #region CloseForm
        /// <summary>
        /// Null means the flag was never set, which is distinct from an explicit false.
        /// </summary>
        public bool? CloseForm()
        {
            return this.Properties.BoolOrDefault("CloseForm", null);
        }

        public Operation CloseForm(bool? closeForm)
        {
            this.Properties.Bool("CloseForm", closeForm);
            return this;
        }
        #endregion

        public Operation(string name)
            : base(name)
        {
        }

        public Operation(PropertyCollection properties)
            : base(properties)
        {
        }

        protected void createActions()
        {
            if (this._actions == null)
                this._actions = new ActionCollection(this.Properties.New(Names.Actions));
        }

        /// <summary>
        /// The base runs first, then each of the three wrappers is rebuilt from its child
        /// collection when present; an absent child leaves the matching field as it was.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            var actionProperties = this.Properties.Properties(Names.Actions);
            if (actionProperties != null)
                this._actions = new ActionCollection(actionProperties);
            var enabledWhenProperties = this.Properties.Properties(Names.EnabledWhen);
            if (enabledWhenProperties != null)
                this._enabledWhen = new ConditionCollection(enabledWhenProperties);
            var visibleWhenProperties = this.Properties.Properties(Names.VisibleWhen);
            if (visibleWhenProperties != null)
                this._visibleWhen = new ConditionCollection(visibleWhenProperties);
        }
        /// <summary>
        /// Only the actions list is forced into existence; the conditions stay absent unless they
        /// are set.
        /// </summary>
        void IBuild.Prepare()
        {
            this.createActions();
        }

        protected static class Names
        {
            public const string Name = "Name";
            public const string Label = "Label";
            public const string DisableValidation = "DisableValidation";
            public const string Actions = "Actions";
            public const string EnabledWhen = "EnabledWhen";
            public const string VisibleWhen = "VisibleWhen";
            public const string CloseForm = "CloseForm";
        }
    }
}
