/*
 * Ties a list of command descriptions to one entity id, storing the id as a long and the commands
 * in a CommandInfos child collection. The collection is created on the first CommandInfo call, or
 * rebuilt from stored properties in onPropertiesSet as a CommandInfoCollection, which picks
 * CommandInfo or ItemsCommandInfo by each child's name.
 */
using System.Collections.Generic;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.command
{
    public class ItemCommandsInfo : Propertied
    {
        private PropertiedCollection<CommandInfo> _commandInfos;

        public long EntityId()
        {
            // This is read with Long rather than LongOrDefault, so what a missing id returns
            // depends on Properties.Long.
            return Properties.Long(Names.EntityId);
        }

        public ItemCommandsInfo EntityId(long entityId)
        {
            Properties.Long(Names.EntityId, entityId);
            return this;
        }

        public IEnumerable<CommandInfo> CommandInfos()
        {
            IOrdered<CommandInfo> commandInfos = _commandInfos;
            // Returns the shared empty ordered list while no collection exists.
            return commandInfos ?? OrderedHelper<CommandInfo>.Empty;
        }

        public ItemCommandsInfo CommandInfo(CommandInfo commandInfo)
        {
            if (_commandInfos == null)
            {
                _commandInfos = new PropertiedCollection<CommandInfo>(Properties.New(Names.CommandInfos));
            }
            _commandInfos.Add(commandInfo);
            return this;
        }

        public ItemCommandsInfo() : base(Names.ItemCommandsInfo) { }

        public ItemCommandsInfo(PropertyCollection properties) : base(properties) { }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            PropertyCollection commandInfos = Properties.Properties(Names.CommandInfos);
            if (commandInfos != null)
            {
                _commandInfos = new CommandInfoCollection(commandInfos);
            }
        }

        private class Names
        {
            public const string EntityId = "EntityId";
            public const string ItemCommandsInfo = "ItemCommandsInfo";
            public const string CommandInfos = "CommandInfos";
        }
    }
}
