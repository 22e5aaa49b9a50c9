/*
 * Typed collection of MapDef entries. The base receives createMapDef as its factory, which wraps
 * each entry's property collection in a MapDef.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition
{
    public class MapDefCollection : PropertiedCollection<MapDef>
    {
        public MapDefCollection(string name) : base(name, createMapDef) { }
        public MapDefCollection(PropertyCollection properties) : base(properties, createMapDef) { }

        private static MapDef createMapDef(PropertyCollection properties)
        {
            return new MapDef(properties);
        }
    }
}
