/*
 * Defines a numeric column for an Items list with bounds, a maximum length and decimal places,
 * each kept in the property collection and read with a default or written through a chaining
 * setter.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.visual
{
    public class NumberItemsField : ItemsField<NumberItemsField>
    {
        public int MinValue()
        {
            // The default bounds are -999999999 and 999999999, the same range Integer and Currency
            // use.
            return Properties.IntOrDefault("MinValue", -999999999).Value;
        }

        public NumberItemsField MinValue(int minValue)
        {
            Properties.Int("MinValue", minValue);
            return this;
        }

        public int MaxValue()
        {
            return Properties.IntOrDefault("MaxValue", 999999999).Value;
        }

        public NumberItemsField MaxValue(int maxValue)
        {
            Properties.Int("MaxValue", maxValue);
            return this;
        }

        public int MaxLength()
        {
            // MaxLength and MaxDecimalPlaces both pass 0 as their default; the keys are literals
            // matching the Names constants.
            return Properties.IntOrDefault("MaxLength", 0).Value;
        }

        public NumberItemsField MaxLength(int maxLength)
        {
            Properties.Int("MaxLength", maxLength);
            return this;
        }

        public int MaxDecimalPlaces()
        {
            return Properties.IntOrDefault("MaxDecimalPlaces", 0).Value;
        }

        public NumberItemsField MaxDecimalPlaces(int maxDecimalPlaces)
        {
            Properties.Int("MaxDecimalPlaces", maxDecimalPlaces);
            return this;
        }

        /// <summary>
        /// Number is the registry key that ItemsFieldCollection derives by stripping ItemsField
        /// from NumberItemsField, so stored Number entries load as this class.
        /// </summary>
        public NumberItemsField()
            : base(Names.Number)
        {
        }

        public NumberItemsField(PropertyCollection properties)
            : base(properties)
        {
        }

        private static class Names
        {
            public const string Number = "Number";
            public const string MinValue = "MinValue";
            public const string MaxValue = "MaxValue";
            public const string MaxLength = "MaxLength";
            public const string MaxDecimalPlaces = "MaxDecimalPlaces";
        }
    }
}
