/*
 * Keeps the command descriptions stored under the CommandInfos key and turns each stored child
 * into the right class as it is read.
 */
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.command
{
    public class CommandInfoCollection : PropertiedCollection<CommandInfo>
    {
        public CommandInfoCollection() : base(Names.CommandInfos, createCommandInfo) { }

        public CommandInfoCollection(PropertyCollection properties) : base(properties, createCommandInfo) { }

        private static CommandInfo createCommandInfo(PropertyCollection properties)
        {
            // Dispatches on the child's property name: "CommandInfo" gives the base class,
            // "ItemsCommandInfo" gives the item subclass, and any other name throws a
            // DefinitionException that includes the name.
            switch (properties.PropertyName)
            {
                case "CommandInfo":
                    return new CommandInfo(properties);
                case "ItemsCommandInfo":
                    return new ItemsCommandInfo(properties);
                default:
                    throw new DefinitionException(string.Format("Unknown CommandInfo {0}", properties.PropertyName));
            }
        }

        private static class Names
        {
            public const string CommandInfos = "CommandInfos";
        }
    }
}
