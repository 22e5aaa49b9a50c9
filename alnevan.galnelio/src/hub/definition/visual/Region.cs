/*
 * Describes a region visual with no settings beyond those it inherits from Visual<Region>; it only
 * names its type and element Region.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.visual
{
    public class Region : Visual<Region>
    {
        public override string Type { get { return "Region"; } }

        public Region()
            : base(Names.Region)
        {
        }

        public Region(PropertyCollection properties)
            : base(properties)
        {
        }

        private static class Names
        {
            public const string Region = "Region";
        }
    }
}
