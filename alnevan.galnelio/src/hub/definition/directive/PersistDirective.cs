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
        /// Rebuilds a "Persist" directive from its stored properties, condition included.
        /// </summary>
        public PersistDirective(PropertyCollection properties)
        :
            base(properties) 
        {}

        static class Names
        {
            public const string Persist = "Persist";
        }
    }
}
