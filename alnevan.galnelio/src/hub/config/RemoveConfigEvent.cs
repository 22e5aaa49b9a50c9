/*
 * Request to remove an application's hub configuration, keyed by app name and a nullable partition
 * id and sent under the event name "RemoveConfig". It carries no config payload, so unlike
 * GetConfigEvent it has no cached field and no onPropertiesSet override.
 */
using alnevan.galnelio.property;
namespace alnevan.galnelio.hub.config
{
    public class RemoveConfigEvent : HubEvent<RemoveConfigEvent>
    {
        #region Endpoints
        public override string EventName { get { return Names.RemoveConfigEvent; } }
        #endregion

        #region Properties
        private static class Names
        {
            public const string RemoveConfigEvent = "RemoveConfig";
            public const string AppName = "AppName";
            public const string PartitionId = "PartitionId";
        }

        public string AppName()
        {
            return Properties.String(Names.AppName);
        }

        public RemoveConfigEvent AppName(string appName)
        {
            Properties.String(Names.AppName, appName);
            return this;
        }

        public long? PartitionId()
        {
            // LongOrDefault with a nullable result lets an unset partition read back as null.
            return Properties.LongOrDefault(Names.PartitionId);
        }

        public RemoveConfigEvent PartitionId(long? partitionId)
        {
            Properties.Long(Names.PartitionId, partitionId);
            return this;
        }
        #endregion

        #region ctors
        public RemoveConfigEvent() : base(Names.RemoveConfigEvent) { }

        public RemoveConfigEvent(PropertyCollection properties) : base(properties) { }
        #endregion

        public override string GetEventLabel()
        {
            // Empty string when no app name is set, so the label is never null.
            return AppName() ?? "";
        }
    }
}
