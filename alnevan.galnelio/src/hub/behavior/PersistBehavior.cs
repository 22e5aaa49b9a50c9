/*
 * Provides the base for persistence behaviors: a non-generic type that reads the stored Name, and
 * a generic layer whose Name setter returns the concrete type T, so fluent calls keep their type.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.behavior
{
    public abstract class PersistBehavior : Propertied
    {
        public string Name()
        {
            return Properties.String(Names.Name);
        }

        protected PersistBehavior(string name) : base(name) { }

        protected PersistBehavior(PropertyCollection properties) : base(properties) { }

        protected class Names
        {
            public const string Persist = "Persist";
            public const string Name = "Name";
        }
    }

    public abstract class PersistBehavior<T> : PersistBehavior where T : PersistBehavior
    {
        public T Name(string name)
        {
            Properties.String(Names.Name, name);
            // The as cast yields null when the instance is not a T, so each subclass passes itself
            // as T.
            return this as T;
        }

        public PersistBehavior(string name) : base(name) { }

        public PersistBehavior(PropertyCollection properties) : base(properties) { }
    }
}
