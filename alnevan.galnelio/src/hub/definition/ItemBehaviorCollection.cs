/*
 * Typed collection of ItemBehavior entries. The base collection receives createSubbing as its
 * factory, and the factory wraps an entry's property collection in an ItemBehavior.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition
{
    public class ItemBehaviorCollection : PropertiedCollection<ItemBehavior>
    {
        public ItemBehaviorCollection(string name) : base(name, createSubbing) { }
        public ItemBehaviorCollection(PropertyCollection properties) : base(properties, createSubbing) { }
        
        private static ItemBehavior createSubbing(PropertyCollection properties)
        {
            return new ItemBehavior(properties);
        }
    }
}
