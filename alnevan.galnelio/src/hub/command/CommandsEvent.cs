/*
 * Carries a list of command descriptions for a hub path in a CommandInfos child. That child is
 * wrapped by CommandInfoCollection, so each entry becomes a CommandInfo or an ItemsCommandInfo.
 * The collection is created on the first Command call or rebuilt in onPropertiesSet, and a Sets
 * string is kept in Properties alongside it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.command
{
    public class CommandsEvent : HubEvent<CommandsEvent>
    {
        private CommandInfoCollection _commandInfos;

        public override string EventName { get { return "Commands"; } }

        /// <summary>
        /// This is a plain property that is never written to Properties, so it is not part of the
        /// stored collection and is not filled by the PropertyCollection constructor.
        /// </summary>
        public string ActionName { get; set; }

        public CommandsEvent() : base(Names.CommandsEvent) { }

        public CommandsEvent(HubPath hubPath) : base(Names.CommandsEvent, hubPath) { }

        public CommandsEvent(HubPath hubPath, string actionName) : base(Names.CommandsEvent, hubPath)
        {
            ActionName = actionName;
        }

        public CommandsEvent(PropertyCollection properties) : base(properties) { }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            PropertyCollection commandInfos = Properties.Properties(Names.CommandInfos);
            if (commandInfos != null)
            {
                _commandInfos = new CommandInfoCollection(commandInfos);
            }
        }

        public string Sets()
        {
            return Properties.String(Names.Sets);
        }

        public CommandsEvent Sets(string sets)
        {
            Properties.String(Names.Sets, sets);
            return this;
        }

        public IEnumerable<CommandInfo> Commands()
        {
            IEnumerable<CommandInfo> commands = _commandInfos;
            return commands ?? Enumerable.Empty<CommandInfo>();
        }

        public CommandsEvent Command(CommandInfo commandInfo)
        {
            if (_commandInfos == null)
            {
                _commandInfos = new CommandInfoCollection(Properties.New(Names.CommandInfos));
            }
            _commandInfos.Add(commandInfo);
            return this;
        }

        public override string GetEventLabel()
        {
            // With hub path "p" and commands named "Save" and "Cancel", the label is
            // "p-Save|Cancel"; with no commands it is just "p-".
            StringBuilder label = new StringBuilder(string.Format("{0}-", this.HubPath()?.ToString()));
            if (_commandInfos != null)
            {
                label.Append(string.Join("|", _commandInfos.Select(ci => ci.Name())));
            }
            return label.ToString();
        }

        private static class Names
        {
            public const string CommandsEvent = "CommandsEvent";
            public const string CommandInfos = "CommandInfos";
            public const string Sets = "Sets";
        }
    }
}
