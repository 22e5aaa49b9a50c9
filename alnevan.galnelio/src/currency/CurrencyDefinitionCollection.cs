/*
 * A property-backed collection of CurrencyDefinition items. Both constructors pass createField so
 * each item's property collection is wrapped as a CurrencyDefinition, and a new collection is
 * named CurrencyDefinitions.
 */
using alnevan.galnelio.utility;
using alnevan.galnelio.property;

namespace alnevan.galnelio.currency
{
    public class CurrencyDefinitionCollection : PropertiedCollection<CurrencyDefinition>
    {
        public CurrencyDefinitionCollection()
            : base(Names.CurrencyDefinitions, createField)
        {
        }

        public CurrencyDefinitionCollection(PropertyCollection properties)
            : base(properties, createField)
        {
        }

        private static CurrencyDefinition createField(PropertyCollection properties)
        {
            return new CurrencyDefinition(properties);
        }

        private static class Names
        {
            public const string CurrencyDefinitions = "CurrencyDefinitions";
        }
    }
}
