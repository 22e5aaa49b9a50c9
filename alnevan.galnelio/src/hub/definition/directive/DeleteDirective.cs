using alnevan.galnelio.property;
namespace alnevan.galnelio.hub.definition.directive
{
    /// <summary>
    /// Directive stored as "Delete", with no settings of its own.
    /// </summary>
    public class DeleteDirective : Directive
    {
        public DeleteDirective()
        :
            base(Names.Delete) 
        {}

        /// <summary>
        /// Rebuilds a "Delete" directive from its stored properties, condition included.
        /// </summary>
        public DeleteDirective(PropertyCollection properties)
        :
            base(properties) 
        {}

        static class Names
        {
            public const string Delete = "Delete";
        }
    }
}
