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
        /// Builds a fresh "Validate" directive; the supplied properties are not read.
        /// </summary>
        public ValidateDirective(PropertyCollection properties)
        :
            base(Names.Validate) 
        {}

        static class Names
        {
            public const string Validate = "Validate";
        }
    }
}
