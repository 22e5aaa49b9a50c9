/*
 * Directive entry carrying a single Name property, created under the property name "ApplyEntry";
 * its entity id and child entries come from EntryOf.
 */
using alnevan.galnelio.property;
namespace alnevan.galnelio.hub.directive
{
    public class ApplyEntry : EntryOf<ApplyEntry>
    {
        #region Constants
        private static class Names
        {
            public const string ApplyEntry = "ApplyEntry";
            public const string Name = "Name";
        }
        #endregion

        #region Properties
        public string Name()
        {
            return Properties.String(Names.Name);
        }
        
        public ApplyEntry Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }
        #endregion

        #region ctors
        public ApplyEntry() : base(Names.ApplyEntry) { }
        public ApplyEntry(PropertyCollection properties) : base(properties) { }
        #endregion
    }
}
