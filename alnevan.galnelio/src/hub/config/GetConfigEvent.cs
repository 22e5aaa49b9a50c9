/*
 * Carries a request for an application's hub configuration and, optionally, the answer to it. The
 * app name and partition id sit in the event's own property collection. The answer is a
 * HubConfigInfo whose properties are nested under HubConfigInfo.Names.HubConfig. Whenever
 * onPropertiesSet runs, it rebuilds a cached HubConfigInfo from that nested collection, so Info()
 * works on an event read back from properties.
 */
using alnevan.galnelio.property;
namespace alnevan.galnelio.hub.config
{
    public class GetConfigEvent : HubEvent<GetConfigEvent>
    {
        #region Fields

        /// <summary>
        /// Stays null until Info(info) is called or onPropertiesSet finds the nested config
        /// collection.
        /// </summary>
        private HubConfigInfo _hubConfigInfo = null;
        #endregion

        #region Endpoints
        public override string EventName { get { return Names.GetConfigEvent; } }
        #endregion

        #region Properties
        private static class Names
        {
            public const string GetConfigEvent = "GetConfig";
            public const string AppName = "AppName";
            public const string PartitionId = "PartitionId";
        }

        public string AppName()
        {
            return Properties.String(Names.AppName);
        }

        public GetConfigEvent AppName(string appName)
        {
            Properties.String(Names.AppName, appName);
            return this;
        }

        public long? PartitionId()
        {
            return Properties.LongOrDefault(Names.PartitionId);
        }

        public GetConfigEvent PartitionId(long? partitionId)
        {
            Properties.Long(Names.PartitionId, partitionId);
            return this;
        }

        public HubConfigInfo Info()
        {
            return this._hubConfigInfo;
        }

        /// <summary>
        /// info must not be null, because its Properties are read. The nested collection is what
        /// travels with the event; the field only keeps the same object at hand.
        /// </summary>
        public GetConfigEvent Info(HubConfigInfo info)
        {
            this._hubConfigInfo = info;
            Properties.Properties(HubConfigInfo.Names.HubConfig, info.Properties);
            return this;
        }
        #endregion

        #region ctors
        public GetConfigEvent(): base(Names.GetConfigEvent) { }

        public GetConfigEvent(PropertyCollection properties) : base(properties) { }
        #endregion

        public override string GetEventLabel()
        {
            // Falls back to an empty string when no app name is set, so the label is never null.
            return AppName() ?? "";
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var name = HubConfigInfo.Names.HubConfig;
            var infoPropertyCollection = Properties.Properties(name);
            if (infoPropertyCollection != null)
            {
                this._hubConfigInfo = new HubConfigInfo(infoPropertyCollection);
            }
        }
    }
}
