/*
 * Typed collection of OnEvent entries. The base receives createOnEvent, which wraps each entry's
 * property collection in an OnEvent, so each entry's stored directives are loaded.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition
{
    public class OnEventCollection : PropertiedCollection<OnEvent>
    {
        public OnEventCollection(string collectionName) : base(collectionName, createOnEvent) { }
        public OnEventCollection(PropertyCollection properties) : base(properties, createOnEvent) { }

        private static OnEvent createOnEvent(PropertyCollection properties)
        {
            return new OnEvent(properties);
        }
    }
}
