/*
 * A property-backed list of Sort entries. Sort.createSort rebuilds each stored entry when the
 * collection is read.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.query.sort
{
    public class SortCollection : PropertiedCollection<Sort>
    {
        public SortCollection(string collectionName) : base(collectionName, Sort.createSort) { }

        public SortCollection(PropertyCollection properties) : base(properties, Sort.createSort) { }
    }
}
