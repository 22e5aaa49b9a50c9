/*
 * Carries an action name and a message name for a hub path, both kept as strings in Properties,
 * with fluent getter and setter pairs.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.command
{
    public class MessageActionEvent : HubEvent<MessageActionEvent>
    {
        public override string EventName { get { return "MessageAction"; } }

        public string ActionName()
        {
            return Properties.String(Names.ActionName);
        }

        public MessageActionEvent ActionName(string actionName)
        {
            Properties.String(Names.ActionName, actionName);
            return this;
        }

        public string MessageName()
        {
            return Properties.String(Names.MessageName);
        }

        public MessageActionEvent MessageName(string messageName)
        {
            Properties.String(Names.MessageName, messageName);
            return this;
        }

        public MessageActionEvent() : base(Names.MessageActionEvent) { }

        public MessageActionEvent(HubPath hubPath) : base(Names.MessageActionEvent, hubPath) { }

        public MessageActionEvent(PropertyCollection properties) : base(properties) { }

        public override string GetEventLabel()
        {
            // For hub path "p", message "Confirm" and action "Yes", the label is "p-Confirm:Yes";
            // null parts render as empty strings.
            return string.Format("{0}-{1}:{2}", this.HubPath()?.ToString(), MessageName(), ActionName());
        }

        /// <summary>
        /// These are the key strings for the stored values; changing them changes what is read back
        /// from existing collections.
        /// </summary>
        private static class Names
        {
            public const string MessageActionEvent = "MessageActionEvent";
            public const string MessageName = "MessageName";
            public const string ActionName = "ActionName";
        }
    }
}
