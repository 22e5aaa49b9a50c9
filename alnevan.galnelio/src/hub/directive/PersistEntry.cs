/*
 * Directive entry that lists entity ids, stored as one list of longs under "Entities" and created
 * under the name "Persist". The first constructor sets the list at creation; the second wraps a
 * collection that was received.
 */
using System.Collections.Generic;
using alnevan.galnelio.property;
namespace alnevan.galnelio.hub.directive
{
    public class PersistEntry : EntryOf<PersistEntry>
    {
        #region Constants
        private static class Names
        {
            public const string Persist = "Persist";
            public const string Entities = "Entities";
        }
        #endregion

        #region Properties
        public IEnumerable<long> Entities()
        {
            return Properties.Longs(Names.Entities);
        }

        public PersistEntry Entities(IEnumerable<long> longs)
        {
            Properties.Longs(Names.Entities, longs);
            return this;
        }
        #endregion

        #region ctors
        public PersistEntry(IEnumerable<long> entities) : base(Names.Persist)
        {
            this.Entities(entities);
        }

        public PersistEntry(PropertyCollection properties) : base(properties) { }
        #endregion
    }
}
