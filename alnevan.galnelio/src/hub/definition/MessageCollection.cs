/*
 * Typed collection of Message entries, named Messages by default. The base receives createMessage,
 * which wraps each entry's property collection in a Message.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition
{
    public class MessageCollection : PropertiedCollection<Message>
    {
        private static class Names
        {
            public const string Messages = "Messages";
        }

        public MessageCollection() : base(Names.Messages, createMessage) { }
        public MessageCollection(PropertyCollection properties) : base(properties, createMessage) { }

        private static Message createMessage(PropertyCollection properties)
        {
            return new Message(properties);
        }
    }
}
