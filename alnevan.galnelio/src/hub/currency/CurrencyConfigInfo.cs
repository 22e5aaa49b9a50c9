/*
 * Holds a currency configuration as a property tree and gives typed access to its parts. Each
 * setter keeps a typed object in a field and writes that object's property collection into the
 * backing Properties under a fixed key. The rate and definition lists are created on first add as
 * new child collections. When properties are set, onPropertiesSet rebuilds each field from the
 * child collection under its key, so the fields and the stored tree stay in step. Getters return
 * the cached field, which is null until it is set or loaded.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.currency
{
    using currency = alnevan.galnelio.currency;

    public class CurrencyConfigInfo : Propertied
    {
        /// <summary>
        /// These strings are the keys under which each part is stored. Changing one changes both
        /// the key that is written and the key that is read back, so data saved under the old
        /// string would no longer be found by onPropertiesSet.
        /// </summary>
        private static class Names
        {
            public const string DomainCurrency = "DomainCurrency";
            public const string CurrencyPartition = "CurrecyPartition";
            public const string CurrencyRatePartition = "CurrencyRatePartition";
            public const string CurrencyRates = "CurrencyRates";
            public const string CurrencyConfigInfo = "CurrencyConfigInfo";
            public const string CurrencyDefinitions = "CurrencyDefinitions";
        }
        /// <summary>
        /// Typed views over child collections of Properties. Each one is null until its setter runs
        /// or onPropertiesSet finds the matching key.
        /// </summary>
        private currency.CurrencyRateCollection _currencyRates;
        private currency.CurrencyPartition _currencyPartition;
        private currency.CurrencyRatePartition _currencyRatePartition;
        private currency.CurrencyPartition _domainCurrency;
        private currency.CurrencyDefinitionCollection _currencyDefinitions;

        public currency.CurrencyRateCollection CurrencyRates()
        {
            return _currencyRates;
        }
        /// <summary>
        /// Appends rather than replaces. The first call creates the CurrencyRates child through
        /// Properties.New and later calls add to it, so two calls with two rates leave a collection
        /// of two.
        /// </summary>
        public CurrencyConfigInfo CurrencyRates(currency.CurrencyRate currencyConfig)
        {
            if (_currencyRates == null)
            {
                _currencyRates = new currency.CurrencyRateCollection(Properties.New(Names.CurrencyRates));
            }
            _currencyRates.Add(currencyConfig);
            return this;
        }

        public currency.CurrencyPartition CurrencyPartition()
        {
            return _currencyPartition;
        }
        /// <summary>
        /// Passing null clears the field and passes null for the key. Otherwise the partition's own
        /// Properties are placed under the CurrencyPartition key, so the field and the stored tree
        /// describe the same partition.
        /// </summary>
        public CurrencyConfigInfo CurrencyPartition(currency.CurrencyPartition defaultConfig)
        {
            _currencyPartition = defaultConfig;
            Properties.Properties(Names.CurrencyPartition, defaultConfig == null ? null : defaultConfig.Properties);
            return this;
        }
        public currency.CurrencyRatePartition CurrencyRatePartition()
        {
            return _currencyRatePartition;
        }
        /// <summary>
        /// Uses the same pattern as CurrencyPartition, under the CurrencyRatePartition key.
        /// </summary>
        public CurrencyConfigInfo CurrencyRatePartition(currency.CurrencyRatePartition currencyRatePartition)
        {
            _currencyRatePartition = currencyRatePartition;
            Properties.Properties(Names.CurrencyRatePartition, currencyRatePartition == null ? null : currencyRatePartition.Properties);
            return this;
        }

        /// <summary>
        /// The domain currency is also a CurrencyPartition, but it is stored under its own key and
        /// is independent of CurrencyPartition.
        /// </summary>
        public currency.CurrencyPartition DomainCurrency()
        {
            return _domainCurrency;
        }
        public currency.CurrencyDefinitionCollection CurrencyDefinitions()
        {
            return _currencyDefinitions;
        }
        /// <summary>
        /// Adds to the definitions list and creates its child collection on the first call, as
        /// CurrencyRates does.
        /// </summary>
        public CurrencyConfigInfo CurrencyDefinitions(currency.CurrencyDefinition currencyDefinition)
        {
            if (_currencyDefinitions == null)
            {
                _currencyDefinitions = new currency.CurrencyDefinitionCollection(Properties.New(Names.CurrencyDefinitions));
            }
            _currencyDefinitions.Add(currencyDefinition);
            return this;
        }
        public CurrencyConfigInfo DomainCurrency(currency.CurrencyPartition domainCurrency)
        {
            _domainCurrency = domainCurrency;
            Properties.Properties(Names.DomainCurrency, domainCurrency == null ? null : domainCurrency.Properties);
            return this;
        }
        /// <summary>
        /// The parameterless constructor names the root collection CurrencyConfigInfo. The string
        /// overload takes a different root name, and the PropertyCollection overload wraps existing
        /// data.
        /// </summary>
        public CurrencyConfigInfo() : base(Names.CurrencyConfigInfo) { }
        public CurrencyConfigInfo(string name) : base(name) { }
        public CurrencyConfigInfo(PropertyCollection properties) : base(properties) { }
        /// <summary>
        /// Runs the base step first, then rebuilds each field whose key is present. A missing key
        /// leaves that field as it was rather than resetting it to null.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            PropertyCollection cpCollection = Properties.Properties(Names.CurrencyPartition);
            if (cpCollection != null)
                this._currencyPartition = new currency.CurrencyPartition(cpCollection);

            PropertyCollection dcCollection = Properties.Properties(Names.DomainCurrency);
            if (dcCollection != null)
                this._domainCurrency = new currency.CurrencyPartition(dcCollection);

            PropertyCollection crpCollection = Properties.Properties(Names.CurrencyRatePartition);
            if (crpCollection != null)
                this._currencyRatePartition = new currency.CurrencyRatePartition(crpCollection);

            PropertyCollection crCollection = Properties.Properties(Names.CurrencyRates);
            if (crCollection != null)
                this._currencyRates = new currency.CurrencyRateCollection(crCollection);

            PropertyCollection cdCollection = Properties.Properties(Names.CurrencyDefinitions);
            if (cdCollection != null)
                this._currencyDefinitions = new currency.CurrencyDefinitionCollection(cdCollection);

        }
    }
}
