/*
 * Carries a log record as a hub event. The LogInfo is kept both as a cached object and as a nested
 * "LogInfo" node in the event's properties. onPropertiesSet rebuilds the cached object when the
 * event is created from an existing PropertyCollection, so both ways of building the event give
 * the same LogInfo().
 */
using alnevan.galnelio.hub.directive;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub
{
    public class SaveLogEvent : HubEvent<SaveLogEvent>
    {
        public override string EventName{get {return "SaveLog";}}
        private LogInfo _logInfo;

        public SaveLogEvent() : base(Names.SaveLogEvent)
        {
        }

        public SaveLogEvent(HubPath hubPath) : base(Names.SaveLogEvent, hubPath)
        {
        }

        public SaveLogEvent(PropertyCollection properties) : base(properties)
        {
        }

        public override string GetEventLabel()
        {
            return string.Format("{0}", HubPath());
        }

        public LogInfo LogInfo()
        {
            return _logInfo;
        }

        public SaveLogEvent LogInfo(LogInfo logInfo)
        {
            _logInfo = logInfo;
            // Writing the nested node here keeps the stored properties in step with _logInfo, so
            // an event rebuilt from these properties sees the same LogInfo.
            Properties.Properties(Names.LogInfo, logInfo.Properties);
            return this;
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            var logInfoProperties = Properties.Properties(Names.LogInfo);
            if (logInfoProperties != null) _logInfo = new LogInfo(logInfoProperties);
        }

        private static class Names
        {
            public const string SaveLogEvent = "SaveLogEvent";
            public const string LogInfo = "LogInfo";
        }
    }
}
