/*
 * Extends the message directive with one extra string, the event name. It gives the new directive
 * the MessageEvent name while inheriting all message fields, actions and wrapped parts.
 */
using System;
using alnevan.galnelio.property;
namespace alnevan.galnelio.hub.definition.directive
{
    public class MessageEventDirective : MessageDirective
    {

        public String Event()
        {
            return Properties.String(Names.Event);
        }

        public MessageEventDirective Event(String @event)
        {
            Properties.String(Names.Event, @event);
            return this;
        }
        
        public MessageEventDirective()
        :
            base(Names.MessageEvent) 
        {}

        public MessageEventDirective(PropertyCollection properties)
        :
            base(properties) 
        {}

        /// <summary>
        /// Holds only the keys added here; the base class keeps its own private key list.
        /// </summary>
        static class Names
        {
            public const string MessageEvent = "MessageEvent";
            public const string Event = "Event";
        }
    }
}
