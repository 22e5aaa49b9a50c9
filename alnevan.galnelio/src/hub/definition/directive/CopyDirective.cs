using alnevan.galnelio.property;
namespace alnevan.galnelio.hub.definition.directive
{
    /// <summary>
    /// Directive stored under the name "Copy", with no settings of its own.
    /// </summary>
    public class CopyDirective : Directive
    {
        public CopyDirective()
        :
            base(Names.Copy)
        {}

        /// <summary>
        /// Rebuilds a "Copy" directive from its stored properties, condition included.
        /// </summary>
        public CopyDirective(PropertyCollection properties)
        :
            base(properties)
        {}

        static class Names
        {
            public const string Copy = "Copy";
        }
    }
}
