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
        /// Builds a fresh "Delete" directive; the supplied properties are not read.
        /// </summary>
        public DeleteDirective(PropertyCollection properties)
        :
            base(Names.Delete) 
        {}

        static class Names
        {
            public const string Delete = "Delete";
        }
    }
}
