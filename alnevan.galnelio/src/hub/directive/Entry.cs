/*
 * Base of every directive entry. It wraps a property collection and exposes an entity id and an
 * optional list of child entries, so entries form a tree. Children live in a nested collection
 * named "Entries". onPropertiesSet wraps that collection in an EntryCollection, so received
 * children come back as the right subclasses.
 */
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.directive
{
    public abstract class Entry : Propertied
    {
        protected EntryCollection _entryCollection;

        protected static class Names
        {
            public const string Entries = "Entries";
            public const string EntityId = "EntityId";
        }

        public IEnumerable<Entry> Entries()
        {
            // Empty rather than null when there are no children.
            return _entryCollection ?? Enumerable.Empty<Entry>();
        }

        public long EntityId()
        {
            // An unset id reads as 0.
            return Properties.LongOrDefault(Names.EntityId) ?? 0;
        }

        public Entry(string name) : base(name) { }
        public Entry(PropertyCollection properties) : base(properties) { }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var entryProperties = Properties.Properties(Names.Entries);
            if (entryProperties != null)
            {
                this._entryCollection = new EntryCollection(entryProperties);
            }
        }
    }
}
