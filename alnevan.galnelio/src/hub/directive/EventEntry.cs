/*
 * Directive entry naming an event and a hub path, stored as the Name and HubPath strings of its
 * property collection and created under the property name "Event".
 */
using alnevan.galnelio.property;
namespace alnevan.galnelio.hub.directive
{
    public class EventEntry : EntryOf<EventEntry>
    {
        #region Constants
        private static class Names
        {
            public const string Event = "Event";
            public const string Name = "Name";
            public const string HubPath = "HubPath";
        }
        #endregion

        #region Properties
        public string Name()
        {
            return Properties.String(Names.Name);
        }

        public EventEntry Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }

        public string HubPath()
        {
            return Properties.String(Names.HubPath);
        }

        public EventEntry HubPath(string hubPath)
        {
            Properties.String(Names.HubPath, hubPath);
            return this;
        }
        #endregion

        #region ctors
        public EventEntry() : base(Names.Event)
        { }

        /// <summary>
        /// EntryCollection uses this constructor for children named "Event".
        /// </summary>
        public EventEntry(PropertyCollection properties) : base(properties)
        { }
        #endregion
    }
}
