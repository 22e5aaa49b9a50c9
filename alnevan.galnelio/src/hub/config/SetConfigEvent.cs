/*
 * Request to make one config definition active for an application, sent under the event name
 * "SetConfig". It is keyed by app name and a nullable partition id, and the definition name is
 * stored next to them as a plain property in the same collection.
 */
using alnevan.galnelio.property;
namespace alnevan.galnelio.hub.config
{
    public class SetConfigEvent : HubEvent<SetConfigEvent>
    {
        #region Fields

        private HubConfigInfo _hubConfigInfo = null;
        #endregion

        #region Endpoints
        public override string EventName { get { return Names.SetConfigEvent; } }
        #endregion

        #region Properties
        private static class Names
        {
            public const string SetConfigEvent = "SetConfig";
            public const string AppName = "AppName";
            public const string PartitionId = "PartitionId";
            public const string ActiveDefinitionName = "ActiveDefinitionName";
        }

        public string AppName()
        {
            return Properties.String(Names.AppName);
        }

        public SetConfigEvent AppName(string appName)
        {
            Properties.String(Names.AppName, appName);
            return this;
        }

        public long? PartitionId()
        {
            // Nullable: an unset partition reads back through LongOrDefault rather than as a fixed
            // number.
            return Properties.LongOrDefault(Names.PartitionId);
        }

        public SetConfigEvent PartitionId(long? partitionId)
        {
            Properties.Long(Names.PartitionId, partitionId);
            return this;
        }

        public string ActiveDefinitionName()
        {
            return Properties.String(Names.ActiveDefinitionName);
        }

        /// <summary>
        /// Stores the definition name as a plain string, not a nested HubConfigInfo, so the event
        /// stays flat.
        /// </summary>
        public SetConfigEvent ActiveDefinitionName(string activeDefinitionName)
        {
            Properties.String(Names.ActiveDefinitionName, activeDefinitionName);
            return this;
        }
        #endregion

        #region ctors
        public SetConfigEvent() : base(Names.SetConfigEvent) { }

        public SetConfigEvent(PropertyCollection properties) : base(properties) { }
        #endregion
        
        public override string GetEventLabel()
        {
            // Empty string when no app name is set, so the label is never null.
            return AppName() ?? "";
        }
    }
}
