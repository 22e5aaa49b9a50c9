/*
 * Directive entry with no properties of its own, created under the name "MapEntry"; the inherited
 * entity id and child entries are all it carries.
 */
using alnevan.galnelio.property;
namespace alnevan.galnelio.hub.directive
{
    public class MapEntry : EntryOf<MapEntry>
    {
        #region Constants
        private static class Names
        {
            public const string MapEntry = "MapEntry";
        }
        #endregion

        #region ctors
        public MapEntry(): base(Names.MapEntry) { }
        public MapEntry(PropertyCollection properties) : base(properties) { }
        #endregion
    }
}
