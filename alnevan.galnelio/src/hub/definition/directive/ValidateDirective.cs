using alnevan.galnelio.property;
namespace alnevan.galnelio.hub.definition.directive
{
    /// <summary>
    /// Directive stored as "Validate", with no settings of its own.
    /// </summary>
    public class ValidateDirective : Directive
    {
        public ValidateDirective()
        :
            base(Names.Validate) 
        {}

        /// <summary>
        /// Rebuilds a "Validate" directive from its stored properties, condition included.
        /// </summary>
        public ValidateDirective(PropertyCollection properties)
        :
            base(properties) 
        {}

        static class Names
        {
            public const string Validate = "Validate";
        }
    }
}
