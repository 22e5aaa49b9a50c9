/*
 * Describes a numeric input field whose limits are stored as integer properties, each with a
 * getter and a fluent setter that returns the same instance.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.hub.definition.visual
{
    public class Number : Field<Number>
    {
        private static class Names { public const string Number = "Number", MinValue = "MinValue", MaxValue = "MaxValue", MaxLength = "MaxLength", MaxDecimalPlaces = "MaxDecimalPlaces"; }

        public override string Type { get { return Names.Number; } }
        
        /// <summary>
        /// When no bounds are stored, the range falls back to -999999999 up to 999999999, so an
        /// unconfigured field reports nine-digit limits on both sides.
        /// </summary>
        public int MinValue() { return Properties.IntOrDefault(Names.MinValue, -999999999).Value; }
        public Number MinValue(int minValue) { Properties.Int(Names.MinValue, minValue); return this; }

        public int MaxValue() { return Properties.IntOrDefault(Names.MaxValue, 999999999).Value; }
        public Number MaxValue(int maxValue) { Properties.Int(Names.MaxValue, maxValue); return this; }
        
        /// <summary>
        /// Both the maximum length and the maximum decimal places read as 0 when unset.
        /// </summary>
        public int MaxLength() { return Properties.IntOrDefault(Names.MaxLength, 0).Value; }
        public Number MaxLength(int maxLength) { Properties.Int(Names.MaxLength, maxLength); return this; }

        public int MaxDecimalPlaces() { return Properties.IntOrDefault(Names.MaxDecimalPlaces, 0).Value; }
        public Number MaxDecimalPlaces(int maxDecimalPlaces) { Properties.Int(Names.MaxDecimalPlaces, maxDecimalPlaces); return this; }

        public Number() : base(Names.Number) { }
        public Number(PropertyCollection properties) : base(properties) { }
    }
}
