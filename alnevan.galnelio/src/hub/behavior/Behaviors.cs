/*
 * Holds a named set of persistence behaviors in a child collection under the Persist key. The
 * child is created on the first AddPersistBehavior, or rebuilt from stored properties in
 * onPropertiesSet. In both cases its items are turned into typed objects by createPersistBehavior.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.behavior
{
    public class Behaviors : Propertied
    {
        private PropertiedCollection<PersistBehavior> _persistBehaviors;

        public Behaviors(string name) : base(name) { }

        public Behaviors(PropertyCollection properties) : base(properties) { }

        public IOrdered<PersistBehavior> PersistBehaviors()
        {
            IOrdered<PersistBehavior> persistBehaviors = _persistBehaviors;
            // The field stays null until a behavior is added or a Persist child is loaded, and
            // until then callers get the shared empty ordered list.
            return persistBehaviors ?? OrderedHelper<PersistBehavior>.Empty;
        }

        public Behaviors AddPersistBehavior(PersistBehavior behavior)
        {
            if (_persistBehaviors == null)
            {
                _persistBehaviors = new PropertiedCollection<PersistBehavior>(Properties.New(Names.Persist), createPersistBehavior);
            }
            _persistBehaviors.Add(behavior);
            return this;
        }

        public Behaviors RemovePersistBehavior(PersistBehavior behavior)
        {
            if (_persistBehaviors != null)
            {
                _persistBehaviors.Remove(behavior);
            }
            return this;
        }

        protected override void onPropertiesSet()
        {
            PropertyCollection persist = Properties.Properties(Names.Persist);
            if (persist != null)
            {
                _persistBehaviors = new PropertiedCollection<PersistBehavior>(persist, createPersistBehavior);
            }
        }

        /// <summary>
        /// Picks the subclass by the child's property name: only "Markup" is recognized, giving a
        /// MarkupBehavior, and any other name yields null.
        /// </summary>
        protected PersistBehavior createPersistBehavior(PropertyCollection properties)
        {
            string behaviorName = properties.PropertyName;
            if (behaviorName == "Markup")
            {
                return new MarkupBehavior(properties);
            }
            return null;
        }

        protected static class Names
        {
            public const string Persist = "Persist";
        }
    }
}
