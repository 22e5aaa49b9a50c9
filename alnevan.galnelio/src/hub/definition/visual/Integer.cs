/*
 * Describes a whole-number input field whose minimum, maximum and maximum length live in the
 * inherited property collection, each read through a getter with a default and written through a
 * chaining setter.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.visual
{
    public class Integer : Field<Integer>
    {
        public override string Type { get { return "Integer"; } }

        public int MinValue()
        {
            // The default bounds are -999999999 and 999999999 (nine nines), the same range
            // Currency and NumberItemsField use.
            return Properties.IntOrDefault("MinValue", -999999999).Value;
        }

        public Integer MinValue(int minValue)
        {
            Properties.Int("MinValue", minValue);
            return this;
        }

        public int MaxValue()
        {
            return Properties.IntOrDefault("MaxValue", 999999999).Value;
        }

        public Integer MaxValue(int maxValue)
        {
            Properties.Int("MaxValue", maxValue);
            return this;
        }

        public int MaxLength()
        {
            // MaxLength passes 0 as its default; the keys here are literals that must stay equal
            // to the Names constants.
            return Properties.IntOrDefault("MaxLength", 0).Value;
        }

        public Integer MaxLength(int maxLength)
        {
            Properties.Int("MaxLength", maxLength);
            return this;
        }

        public Integer()
            : base(Names.Integer)
        {
        }

        public Integer(PropertyCollection properties)
            : base(properties)
        {
        }

        private static class Names
        {
            public const string Integer = "Integer";
            public const string MinValue = "MinValue";
            public const string MaxValue = "MaxValue";
            public const string MaxLength = "MaxLength";
        }
    }
}
