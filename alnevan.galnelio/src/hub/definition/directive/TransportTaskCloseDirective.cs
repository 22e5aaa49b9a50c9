/*
 * Defines a directive with no values of its own beyond the base condition. It is created under the
 * TransportTaskClose name or from stored properties.
 */
using alnevan.galnelio.property;
namespace alnevan.galnelio.hub.definition.directive
{
    public class TransportTaskCloseDirective : Directive
    {
        public TransportTaskCloseDirective()
        :
            base(Names.TransportTaskClose)
        {}

        public TransportTaskCloseDirective(PropertyCollection properties)
        :
            base(properties)
        {}

        static class Names
        {
            public const string TransportTaskClose = "TransportTaskClose";
        }
    }
}
