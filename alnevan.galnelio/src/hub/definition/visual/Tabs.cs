/*
 * Declares a tabs container element of type Tabs that adds no properties of its own beyond those
 * of its base.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.visual
{
    public class Tabs : Visual<Tabs>
    {
        private static class Names { public const string Tabs = "Tabs"; }

        public override string Type { get { return Names.Tabs; } }

        public Tabs() : base(Names.Tabs) { }

        public Tabs(PropertyCollection properties) : base(properties) { }
    }
}
