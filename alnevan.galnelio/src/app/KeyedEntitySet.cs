/*
 * Pairs a string key with an EntitySet; the copy constructor copies the key and rebuilds the set
 * through EntitySet's own copy constructor.
 */
using alnevan.galnelio.entity;

namespace alnevan.galnelio.app
{
    public class KeyedEntitySet
    {
        private string _key;
        private EntitySet _entities;

        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }
        public EntitySet Entities
        {
            get { return _entities; }
            set { _entities = value; }
        }

        public KeyedEntitySet()
        {
        }

        public KeyedEntitySet(KeyedEntitySet item, bool copyKeys)
        {
            Key = item.Key;

            // A null Entities stays null in the copy instead of becoming an empty set; copyKeys is
            // only passed on to EntitySet.
            if (item.Entities != null)
                Entities = new EntitySet(item.Entities, copyKeys);
        }
    }
}
