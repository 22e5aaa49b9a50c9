/*
 * Typed collection of Start entries. The base receives createStart, which wraps each entry's
 * property collection in a Start.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition
{
    public class StartCollection : PropertiedCollection<Start>
    {
        public StartCollection(string name) : base(name, createStart) { }
        public StartCollection(PropertyCollection properties) : base(properties, createStart) { }

        private static Start createStart(PropertyCollection properties)
        {
            return new Start(properties);
        }
    }
}
