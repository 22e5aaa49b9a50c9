/*
 * Hub event asking for hub information by application name and partition, with the answer attached
 * as a HubInfo. Request values live in the property collection. The HubInfo is cached in a field
 * and also stored as a nested collection, and onPropertiesSet rebuilds the field when the event
 * arrives as a collection. The application name serves as the event label.
 */
using System;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub
{
    public class GetHubInfoEvent : HubEvent<GetHubInfoEvent>
    {

        public override string EventName
        {
            get { return "GetHubInfo"; }
        }

        public string AppName()
        {
            return Properties.String(Names.AppName);
        }

        public GetHubInfoEvent AppName(string appName)
        {
            Properties.String(Names.AppName, appName);
            return this;
        }


        public long PartitionId()
        {
            return Properties.Long(Names.PartitionId);
        }

        public GetHubInfoEvent PartitionId(long? partitionId)
        {
            Properties.Long(Names.PartitionId, partitionId);
            return this;
        }

        /// <summary>
        /// A flag that was never set reads as false.
        /// </summary>
        public bool BestMatch()
        {
            return Properties.BoolOrDefault(Names.BestMatch, false).Value;
        }

        public GetHubInfoEvent BestMatch(bool? bestmatch)
        {
            Properties.Bool(Names.BestMatch, bestmatch);
            return this;
        }

        public HubInfo Info()
        {
            return _hubInfo;
        }

        /// <summary>
        /// info must not be null, because its Properties are read in order to store them.
        /// </summary>
        public GetHubInfoEvent Info(HubInfo info)
        {
            _hubInfo = info;
            Properties.Properties(Names.HubInfo, info.Properties);
            return this;
        }

        HubInfo _hubInfo;

        public GetHubInfoEvent()
            : base(Names.GetHubInfo)
        { }

        public GetHubInfoEvent(PropertyCollection properties)
            : base(properties)
        { }

        public override string GetEventLabel()
        {
            return AppName();
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            // Without a stored HubInfo collection the cached field is left unchanged.
            PropertyCollection hubInfoCollection = Properties.Properties(Names.HubInfo);
            if (hubInfoCollection != null)
                _hubInfo = new HubInfo(hubInfoCollection);
        }

        private static class Names
        {
            public const string GetHubInfo = "GetHubInfo";
            public const string AppName = "AppName";
            public const string PartitionId = "PartitionId";
            public const string HubInfo = "HubInfo";
            public const string BestMatch = "BestMatch";
        }

    }
}
