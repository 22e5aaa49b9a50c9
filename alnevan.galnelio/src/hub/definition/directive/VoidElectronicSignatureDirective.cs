/*
 * Defines a directive with no values of its own beyond the base condition. It is created under the
 * VoidElectronicSignature name or from stored properties.
 */
using alnevan.galnelio.property;
namespace alnevan.galnelio.hub.definition.directive
{
    public class VoidElectronicSignatureDirective : Directive
    {
        public VoidElectronicSignatureDirective()
        :
            base(Names.VoidElectronicSignature) 
        {}

        public VoidElectronicSignatureDirective(PropertyCollection properties)
        :
            base(properties) 
        {}

        static class Names
        {
            public const string VoidElectronicSignature = "VoidElectronicSignature";
        }
    }
}
