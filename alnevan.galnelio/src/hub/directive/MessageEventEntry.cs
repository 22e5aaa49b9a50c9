using System;
using alnevan.galnelio.property;
namespace alnevan.galnelio.hub.directive
{
    /// <summary>
    /// Entry that raises an event with a name, message content and extra event info, all stored as
    /// strings.
    /// </summary>
    public class MessageEventEntry : EntryOf<MessageEventEntry>
    {
        private static class Names
        {
            public const string MessageEvent = "MessageEvent";
            /// <summary>
            /// Property name for the content of a message.
            /// </summary>
            public const string MessageContent = "MessageContent";
            /// <summary>
            /// Name of the event.
            /// </summary>
            public const string Name = "Name";
            /// <summary>
            /// Extra information about the event, stored as a string.
            /// </summary>
            public const string EventInfo = "EventInfo";
        }

        /// <summary>
        /// Gets the name of the event.
        /// </summary>
        /// <returns>The name of the event.</returns>
        public string Name()
        {
            return Properties.String(Names.Name);
        }

        /// <summary>
        /// Sets the name of the event and returns the same entry for chaining.
        /// </summary>
        public MessageEventEntry Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }

        /// <summary>
        /// Gets the content of a message.
        /// </summary>
        /// <returns>The message content.</returns>
        public string MessageContent()
        {
            return Properties.String(Names.MessageContent);
        }

        /// <summary>
        /// Sets the content of a message.
        /// </summary>
        /// <param name="content">The content of the message.</param>
        /// <returns>The same instance of message event entry.</returns>
        public MessageEventEntry MessageContent(string content)
        {
            Properties.String(Names.MessageContent, content);
            return this;
        }

        /// <summary>
        /// Gets the event info of the event.
        /// </summary>
        /// <returns>The event info that was set. May be null.</returns>
        public string EventInfo()
        {
            return Properties.String(Names.EventInfo);
        }

        /// <summary>
        /// Sets the event info.
        /// </summary>
        public MessageEventEntry EventInfo(string eventInfo)
        {
            Properties.String(Names.EventInfo, eventInfo);
            return this;
        }

        /// <summary>
        /// A new entry is created under the "MessageEvent" name, which EntryCollection recognizes.
        /// </summary>
        public MessageEventEntry() : base(Names.MessageEvent)
        {}

        /// <summary>
        /// Wraps the properties of an existing entry.
        /// </summary>
        public MessageEventEntry(PropertyCollection properties) : base(properties)
        {}
    }
}
