/*
 * Typed list of LogInfo over a property collection, either new by name or wrapping existing
 * properties; createLogInfo turns each stored item into a LogInfo.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub
{
    public class LogInfoCollection : PropertiedCollection<LogInfo>
    {
        public LogInfoCollection(string name) : base(name,createLogInfo)
        {
        }
        public LogInfoCollection(PropertyCollection properties) : base(properties, createLogInfo)
        {
        }

        private static LogInfo createLogInfo(PropertyCollection properties)
        {
            return new LogInfo(properties);
        }
    }
}
