using alnevan.galnelio.property;
namespace alnevan.galnelio.hub.definition.directive
{
    /// <summary>
    /// Directive stored as "Persist", with no settings of its own.
    /// </summary>
    public class PersistDirective : Directive
    {
        public PersistDirective()
        :
            base(Names.Persist) 
        {}

        /// <summary>
        /// Builds a fresh "Persist" directive; the supplied properties are not read.
        /// </summary>
        public PersistDirective(PropertyCollection properties)
        :
            base(Names.Persist) 
        {}

        static class Names
        {
            public const string Persist = "Persist";
        }
    }
}
