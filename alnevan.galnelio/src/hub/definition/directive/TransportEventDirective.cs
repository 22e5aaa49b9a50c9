/*
 * Describes a transport event directive with three strings: a path, an event name and a
 * destination. Each is kept in the property collection under its own key, with a getter and a
 * chaining setter.
 */
using System;
using alnevan.galnelio.property;
namespace alnevan.galnelio.hub.definition.directive
{
    public class TransportEventDirective : Directive
    {
        public String Path()
        {
            return Properties.String(Names.Path);
        }

        public TransportEventDirective Path(String path)
        {
            Properties.String(Names.Path, path);
            return this;
        }

        public String Event()
        {
            return Properties.String(Names.Event);
        }

        public TransportEventDirective Event(String eventName)
        {
            Properties.String(Names.Event, eventName);
            return this;
        }

        public String Destination()
        {
            return Properties.String(Names.Destination);
        }

        public TransportEventDirective Destination(String destination)
        {
            Properties.String(Names.Destination, destination);
            return this;
        }

        /// <summary>
        /// New directives carry the TransportEvent name. The other constructor wraps an existing
        /// collection.
        /// </summary>
        public TransportEventDirective()
        :
            base(Names.TransportEvent) 
        {}

        public TransportEventDirective(PropertyCollection properties)
        :
            base(properties) 
        {}

        static class Names
        {
            public const string TransportEvent = "TransportEvent";
            public const string Path = "Path";
            public const string Event = "Event";
            public const string Destination = "Destination";
        }
    }
}
