/*
 * Adds fluent setters to Entry that return the concrete type T, so calls can be chained. `this as
 * T` gives null unless the instance is a T, so each subclass passes itself as T.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.directive
{
    public abstract class EntryOf<T> : Entry where T : Entry
    {
        public EntryOf(string name) : base(name) { }

        public EntryOf(PropertyCollection properties) : base(properties) { }

        public T EntityId(long entityId)
        {
            Properties.Long(Names.EntityId, entityId);
            return this as T;
        }

        public T Entry(Entry entry)
        {
            if (_entryCollection == null)
            {
                // The nested Entries collection is created on the first added child and reused
                // afterwards.
                _entryCollection = new EntryCollection(Properties.New(Names.Entries));
            }
            _entryCollection.Add(entry);

            return this as T;
        }
    }
}
