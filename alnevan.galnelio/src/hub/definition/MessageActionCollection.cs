/*
 * Typed collection of MessageAction entries. Its default name, Actions, matches the key under
 * which Message stores its actions. Message itself uses the PropertyCollection constructor.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition
{
    public class MessageActionCollection : PropertiedCollection<MessageAction>
    {
        private static class Names
        {
            public const string Actions = "Actions";
        }

        public MessageActionCollection() : base(Names.Actions, createMessageAction) { }
        public MessageActionCollection(PropertyCollection properties) : base(properties, createMessageAction) { }

        private static MessageAction createMessageAction(PropertyCollection properties)
        {
            return new MessageAction(properties);
        }
    }
}
