/*
 * Directive entry with no properties beyond the inherited entity id and children, created under
 * the name "Delete".
 */
using alnevan.galnelio.property;
namespace alnevan.galnelio.hub.directive
{
    public class DeleteEntry : EntryOf<DeleteEntry>
    {
        #region Constants
        private static class Names
        {
            public const string Delete = "Delete";
        }
        #endregion

        #region ctors
        public DeleteEntry() : base(Names.Delete) { }
        public DeleteEntry(PropertyCollection properties) : base(properties) { }
        #endregion
    }
}
