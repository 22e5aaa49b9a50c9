/*
 * Typed list of LogActionInfo over a property collection, either new by name or wrapping existing
 * properties; the base class calls createLogActionInfo to wrap each stored item.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub
{
    public class LogActionInfoCollection : PropertiedCollection<LogActionInfo>
    {
        public LogActionInfoCollection(string name)
            : base(name, createLogActionInfo)
        {
        }

        public LogActionInfoCollection(PropertyCollection properties)
            : base(properties, createLogActionInfo)
        {
        }

        private static LogActionInfo createLogActionInfo(PropertyCollection properties)
        {
            return new LogActionInfo(properties);
        }
    }
}
