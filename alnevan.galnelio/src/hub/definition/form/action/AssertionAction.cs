/*
 * Defines an action named "Assertion" that carries an ordered list of asserts and an optional
 * source description. The asserts list lives in the "Asserts" child collection and the source in
 * the "From" child. Both wrappers are rebuilt in onPropertiesSet after the inherited condition,
 * and the asserts list is otherwise created by the first Assert call or by IBuild.Prepare.
 */
namespace alnevan.galnelio.hub.definition.form.action
{
    using alnevan.galnelio.collection;
    using alnevan.galnelio.hub.definition.directive;
    using alnevan.galnelio.property;

    using alnevan.galnelio.resourcebuilder;

    public class AssertionAction : alnevan.galnelio.hub.definition.form.action.Action, IBuild
    {
        AssertCollection _asserts;
        /// <summary>
        /// Cached wrapper over the From child; the From setter keeps this field and the properties
        /// in step.
        /// </summary>
        Sourcing _from;

        #region Properties
        public Sourcing From()
        {
            return this._from;
        }
        /// <summary>
        /// Writes the sourcing's own property collection under From, or null when sourcing is null,
        /// then caches the same object, so From() returns the exact instance that was passed in.
        /// </summary>
        public AssertionAction From(Sourcing sourcing)
        {
            this.Properties.Properties(Names.From, sourcing == null ? null : sourcing.Properties);
            this._from = sourcing;
            return this;
        }
        #endregion
        #region Asserts
        public IOrdered<Assert> Asserts()
        {
            return (IOrdered<Assert>)this._asserts ?? OrderedHelper<Assert>.Empty;
        }
        public AssertionAction Assert(Assert assert)
        {
            this.createAsserts();
            this._asserts.Add(assert);
            return this;
        }
        /// <summary>
        /// The null guard keeps earlier asserts: Properties.New runs once, and later calls reuse
        /// the same collection.
        /// </summary>
        void createAsserts()
        {
            if (this._asserts == null)
                this._asserts = new AssertCollection(this.Properties.New(Names.Asserts));
        }

        public AssertionAction RemoveAssert(Assert assert)
        {
            this._asserts.Remove(assert);
            return this;
        }
        #endregion

        public AssertionAction()
            : base(Names.Assertion)
        {
        }

        public AssertionAction(PropertyCollection properties)
            : base(properties)
        {
        }

        /// <summary>
        /// Runs the base first so the condition is restored, then rebuilds the asserts list and the
        /// sourcing only when their children are stored.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            var assertPropertied = this.Properties.Properties(Names.Asserts);

            if (assertPropertied != null)
                this._asserts = new AssertCollection(assertPropertied);

            var sourcingPropertied = this.Properties.Properties(Names.From);

            if (sourcingPropertied != null)
                this._from = new Sourcing(sourcingPropertied);
        }

        /// <summary>
        /// Ensures the asserts list exists, even when it is empty.
        /// </summary>
        void IBuild.Prepare()
        {
            this.createAsserts();
        }

        static class Names
        {
            public const string Assertion = "Assertion";
            public const string Asserts = "Asserts";
            public const string From = "From";
        }

    }

}
