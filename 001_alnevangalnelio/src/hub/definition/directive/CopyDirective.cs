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
        /// Builds a fresh "Copy" directive; the supplied properties are not read.
        /// </summary>
        public CopyDirective(PropertyCollection properties)
        :
            base(Names.Copy)
        {}

        static class Names
        {
            public const string Copy = "Copy";
        }
    }
}
