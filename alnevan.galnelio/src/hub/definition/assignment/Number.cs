/*
 * Number assignment that keeps an optional decimal under the key "Value" in the shared property
 * collection. The parameterless constructor names the property set "Number", and the other
 * constructor wraps an existing collection.
 */
namespace alnevan.galnelio.hub.definition.assignment
{
    public class Number : Assignment
    {
        public decimal? Value()
        {
            return Properties.DecimalOrDefault(Names.Value);
        }

        /// <summary>
        /// The setter returns this, so a value can be chained onto construction.
        /// </summary>
        public Number Value(decimal? value)
        {
            Properties.Decimal(Names.Value, value);

            return this;
        }

        public Number()
            : base(Names.Number)
        {
        }

        public Number(property.PropertyCollection properties)
            : base(properties)
        {
        }

        internal static class Names
        {
            public const string Number = "Number";
            public const string Value = "Value";
        }
    }
}
