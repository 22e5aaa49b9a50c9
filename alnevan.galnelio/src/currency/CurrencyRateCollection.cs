/*
 * Property-backed collection of CurrencyRate items, named CurrencyRates when created empty;
 * createField wraps each item's property collection as a CurrencyRate.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.currency
{
    public class CurrencyRateCollection : PropertiedCollection<CurrencyRate>
    {
        private static class Names
        {
            public const string CurrencyRates = "CurrencyRates";
        }

        public CurrencyRateCollection()
            : base(Names.CurrencyRates, createField)
        {

        }

        public CurrencyRateCollection(PropertyCollection properties)
            : base(properties,createField)
        {
        }
        /// <summary>
        /// Shared by both constructors, so items come back as CurrencyRate whichever way the
        /// collection was built.
        /// </summary>
        private static CurrencyRate createField(PropertyCollection p)
        {
            return new CurrencyRate(p);
        }
    }
}
