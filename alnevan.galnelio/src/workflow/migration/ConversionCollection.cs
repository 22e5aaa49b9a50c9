/*
 * A PropertiedCollection of Conversion items, built either under a new name or over an existing
 * property collection. createConversion is the factory handed to the base to wrap each item's
 * properties as a Conversion.
 */
namespace alnevan.galnelio.workflow.migration
{
    using property;

    public class ConversionCollection : PropertiedCollection<Conversion>
    {
        public ConversionCollection(string name) : base(name, createConversion)
        {
        }

        public ConversionCollection(PropertyCollection properties) : base(properties, createConversion)
        {
        }

        private static Conversion createConversion(PropertyCollection properties)
        {
            return new Conversion(properties);
        }
    }
}
