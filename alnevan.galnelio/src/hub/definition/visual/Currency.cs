/*
 * Describes a currency input field as integer settings kept in the inherited property collection:
 * value bounds, maximum length, decimal places and display width. Each setting has a reading
 * overload that supplies a default and a writing overload that stores the value and returns the
 * instance for chaining.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.visual
{
    public class Currency : Field<Currency>
    {
        /// <summary>
        /// Passed as the fallback to IntOrDefault in WidthInCharacters(); public so callers can
        /// refer to the same width.
        /// </summary>
        public const int DefaultWidthInCharacters = 17;

        public override string Type { get { return "Currency"; } }

        public int MinValue()
        {
            // The default bounds -999999999 and 999999999 are the largest nine-digit magnitudes,
            // so an unconfigured field spans that range.
            return Properties.IntOrDefault("MinValue", -999999999).Value;
        }

        public Currency MinValue(int minValue)
        {
            Properties.Int("MinValue", minValue);
            return this;
        }

        public int MaxValue()
        {
            return Properties.IntOrDefault("MaxValue", 999999999).Value;
        }

        public Currency MaxValue(int maxValue)
        {
            Properties.Int("MaxValue", maxValue);
            return this;
        }

        public int MaxLength()
        {
            // Both MaxLength and MaxDecimalPlaces pass 0 as their default; the keys here are
            // literals that must stay equal to the Names constants.
            return Properties.IntOrDefault("MaxLength", 0).Value;
        }

        public Currency MaxLength(int maxLength)
        {
            Properties.Int("MaxLength", maxLength);
            return this;
        }

        public int MaxDecimalPlaces()
        {
            return Properties.IntOrDefault("MaxDecimalPlaces", 0).Value;
        }

        public Currency MaxDecimalPlaces(int maxDecimalPlaces)
        {
            Properties.Int("MaxDecimalPlaces", maxDecimalPlaces);
            return this;
        }

        public int WidthInCharacters()
        {
            return Properties.IntOrDefault(Names.WidthInCharacters, DefaultWidthInCharacters).Value;
        }

        public Currency WidthInCharacters(int widthInCharacters)
        {
            Properties.Int(Names.WidthInCharacters, widthInCharacters);
            return this;
        }


        public Currency()
            : base(Names.Currency)
        {
        }

        public Currency(PropertyCollection properties)
            : base(properties)
        {
        }

        private static class Names
        {
            public const string Currency = "Currency";
            public const string MinValue = "MinValue";
            public const string MaxValue = "MaxValue";
            public const string MaxLength = "MaxLength";
            public const string MaxDecimalPlaces = "MaxDecimalPlaces";
            public const string WidthInCharacters = "WidthInCharacters";
        }
    }
}
