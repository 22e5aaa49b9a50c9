/*
 * Hub event requesting the currency configuration for a partition. Scalar values live in the
 * event's property collection. The CurrencyConfigInfo result is kept both as a field and as a
 * nested collection, and onPropertiesSet rebuilds the field when the event is built from a
 * received collection. Setters return the event so calls chain.
 */
using alnevan.galnelio.hub.currency;
using alnevan.galnelio.property;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.hub
{
    public class GetCurrencyConfigEvent : HubEvent<GetCurrencyConfigEvent>
    {

        public override string EventName
        {
            get { return "GetCurrencyConfig"; }
        }

        CurrencyConfigInfo _currencyConfigInfo;

        public GetCurrencyConfigEvent()
        : base(Names.GetCurrencyConfigEvent)
        { }

        public GetCurrencyConfigEvent(HubPath hubPath)
        : base(Names.GetCurrencyConfigEvent, hubPath)
        {}

        public GetCurrencyConfigEvent(PropertyCollection properties)
        : base(properties)
        { }

        /// <summary>
        /// Reads the same "PartitionId" key as HubEvent's nullable PartitionId, but returns it as a
        /// plain long.
        /// </summary>
        public long PartitionId()
        {
            return Properties.Long(Names.PartitionId);
        }

        public GetCurrencyConfigEvent PartitionId(long partitionId)
        {
            Properties.Long(Names.PartitionId, partitionId);
            return this;
        }
            
        public CurrencyConfigInfo CurrencyConfigInfo()
        {
            return _currencyConfigInfo;
        }

        /// <summary>
        /// The argument must not be null, because its Properties are read in order to store them
        /// under the CurrencyConfigInfo key.
        /// </summary>
        public GetCurrencyConfigEvent CurrencyConfigInfo(CurrencyConfigInfo currencyConfigInfo)
        {
            _currencyConfigInfo = currencyConfigInfo;
            Properties.Properties(Names.CurrencyConfigInfo, currencyConfigInfo.Properties);
            return this;
        }

        public override string GetEventLabel()
        {
            return string.Empty;
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            PropertyCollection currencyConfigInfoCollection = Properties.Properties(Names.CurrencyConfigInfo);
            // Without a stored collection the field keeps whatever value it had.
            if (currencyConfigInfoCollection != null)
                _currencyConfigInfo = new CurrencyConfigInfo(currencyConfigInfoCollection);
        }

        private static class Names
        {
            public const string GetCurrencyConfigEvent = "GetCurrencyConfigEvent";
            public const string CurrencyConfigInfo = "CurrencyConfigInfo";
            public const string PartitionId = "PartitionId";
        }

    }
}
