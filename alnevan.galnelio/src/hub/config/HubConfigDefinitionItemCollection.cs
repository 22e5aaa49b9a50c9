/*
 * Typed collection of definition items: the base class calls createItem to wrap each child
 * property collection as a HubConfigDefinitionItem, both for a collection created by name and for
 * one read from existing properties.
 */
using alnevan.galnelio.property;
namespace alnevan.galnelio.hub.config
{
    public class HubConfigDefinitionItemCollection : PropertiedCollection<HubConfigDefinitionItem>
    {
        public HubConfigDefinitionItemCollection(string name) : base(name, createItem) { }
        public HubConfigDefinitionItemCollection(PropertyCollection properties) :base(properties, createItem) { }
       
        static HubConfigDefinitionItem createItem(PropertyCollection properties)
        {
            return new HubConfigDefinitionItem(properties);
        }
    }
}
