/*
 * Describes a time field of type Time that adds no properties beyond those of its Field base.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.visual
{
    public class Time : Field<Time>
    {
        private static class Names { public const string Time = "Time"; }

        public override string Type { get { return Names.Time; } }
        
        public Time() : base(Names.Time) { }
        public Time(PropertyCollection properties) : base(properties) { }
    }
}
