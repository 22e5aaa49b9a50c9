/*
 * A property-backed list of explicit entries. Each stored entry is typed through
 * Explicit.createExplicit when the collection is read.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.query.explicits
{
    public class ExplicitCollection : PropertiedCollection<Explicit>
    {
        public ExplicitCollection(string collectionName) : base(collectionName, Explicit.createExplicit) { }

        public ExplicitCollection(PropertyCollection properties) : base(properties, Explicit.createExplicit) { }
    }
}
