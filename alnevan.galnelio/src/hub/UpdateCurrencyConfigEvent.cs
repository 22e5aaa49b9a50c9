/*
 * Hub event carrying a currency configuration change for a partition. Besides the configuration
 * itself, it holds two more CurrencyConfigInfo sets, saving and removing, which are always
 * present: the named constructors create empty ones, and onPropertiesSet creates them when a
 * received collection lacks them. Each set is held as a field and also stored as a nested
 * collection. The saving and removing setters are protected, so callers fill the returned
 * instances rather than replacing them.
 */
using alnevan.galnelio.hub.currency;
using alnevan.galnelio.property;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.hub
{
    public class UpdateCurrencyConfigEvent : HubEvent<UpdateCurrencyConfigEvent>
    {
        public override string EventName
        {
            get { return "UpdateCurrencyConfig"; }
        }

        CurrencyConfigInfo _currencyConfigInfo;
        CurrencyConfigInfo _savingInfo;
        CurrencyConfigInfo _removingInfo;

        public UpdateCurrencyConfigEvent() 
            : base(Names.UpdateCurrencyConfigEvent)
        {
            // Empty sets named after their keys are created up front, so SavingInfo() and
            // RemovingInfo() never return null on an event built this way.
            SavingInfo(new CurrencyConfigInfo("SavingInfo"));
            RemovingInfo(new CurrencyConfigInfo("RemovingInfo"));
            
        }

        public UpdateCurrencyConfigEvent(HubPath hubPath)
            : base(Names.UpdateCurrencyConfigEvent,hubPath)
        {
            SavingInfo(new CurrencyConfigInfo("SavingInfo"));
            RemovingInfo(new CurrencyConfigInfo("RemovingInfo"));
        }

        /// <summary>
        /// A received collection without saving or removing sets gets empty ones from
        /// onPropertiesSet.
        /// </summary>
        public UpdateCurrencyConfigEvent(PropertyCollection properties)
            : base(properties)
        { }

        public override string GetEventLabel()
        {
            return string.Empty;
        }
            
        /// <summary>
        /// Reads the same "PartitionId" key as HubEvent's nullable accessor, but as a plain long.
        /// </summary>
        public long PartitionId()
        {
            return Properties.Long(Names.PartitionId);
        }
        
        public UpdateCurrencyConfigEvent PartitionId(long partitionId)
        {
            Properties.Long(Names.PartitionId, partitionId);
            return this;
        }


        public CurrencyConfigInfo CurrencyConfigInfo()
        {
            return _currencyConfigInfo;
        }

        /// <summary>
        /// currencyConfigInfo must not be null, because its Properties are read in order to store
        /// them.
        /// </summary>
        public UpdateCurrencyConfigEvent CurrencyConfigInfo(CurrencyConfigInfo currencyConfigInfo)
        {
            _currencyConfigInfo = currencyConfigInfo;
            Properties.Properties(Names.CurrencyConfigInfo, currencyConfigInfo.Properties);
            return this;
        }

        public CurrencyConfigInfo SavingInfo()
        {
            return _savingInfo;
        }

        protected UpdateCurrencyConfigEvent SavingInfo(CurrencyConfigInfo savingInfo) 
        {
            _savingInfo = savingInfo;
            Properties.Properties(Names.SavingInfo, savingInfo.Properties);
            return this;
        }

        public CurrencyConfigInfo RemovingInfo()
        {
            return _removingInfo;
        }

        protected UpdateCurrencyConfigEvent RemovingInfo(CurrencyConfigInfo removingInfo)
        {
            _removingInfo = removingInfo;
            Properties.Properties(Names.RemovingInfo, removingInfo.Properties);
            return this;
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            PropertyCollection currencyConfigInfoCollection = Properties.Properties(Names.CurrencyConfigInfo);
            if (currencyConfigInfoCollection != null)
                _currencyConfigInfo = new CurrencyConfigInfo(currencyConfigInfoCollection);
            // A missing set is created through the setter, so it is added to the collection as
            // well as cached.
            PropertyCollection savingsCollection = Properties.Properties(Names.SavingInfo);
            if (savingsCollection != null)
                _savingInfo = new CurrencyConfigInfo(savingsCollection);
            else
            {
                SavingInfo(new CurrencyConfigInfo("SavingInfo"));
            }
            PropertyCollection removingCollection = Properties.Properties(Names.RemovingInfo);
            if (removingCollection != null)
                _removingInfo = new CurrencyConfigInfo(removingCollection);
            else
            {
                RemovingInfo(new CurrencyConfigInfo("RemovingInfo"));
            }
        }


        private static class Names
        {
            public const string UpdateCurrencyConfigEvent = "UpdateCurrencyConfigEvent";
            public const string CurrencyConfigInfo = "CurrencyConfigInfo";
            public const string SavingInfo = "SavingInfo";
            public const string RemovingInfo = "RemovingInfo";
            public const string PartitionId = "PartitionId";
        }
    }
}
