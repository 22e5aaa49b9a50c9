/*
 * Converts a CommandAction to and from XML: its Command text, its ProcessSource value, and its
 * nested Action. The nested Action goes through ActionLoader's shorthand-or-full logic.
 */
using System;
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.condition.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.ui.action;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.action.loader
{
    public class CommandActionLoader : LoaderBase<CommandAction>
    {
        /// <summary>
        /// A single ActionLoader is created when this type is first used and is shared by every
        /// instance. ActionLoader in turn creates a CommandActionLoader for its CommandActions, so
        /// the two loaders recurse into each other.
        /// </summary>
        static CommandActionLoader ()
        {
            _actionLoader = new ActionLoader ();
        }

        public CommandActionLoader ()
            : base ("CommandAction", "CommandActions")
        {
        }

        protected override void createFromXml (XElement commandActionXml, CommandAction commandAction)
        {
            commandAction.Command = commandActionXml.GetString ("Command");
            commandAction.ProcessSource = commandActionXml.GetEnum<ProcessSourceType> ("ProcessSource", ProcessSourceType.Default);
            commandAction.Action = _actionLoader.CreateFromParentXml(commandActionXml, "Action");
        }

        protected override void createXml (CommandAction commandAction, XElement commandActionXml)
        {
            commandActionXml.SetValue ("Command", commandAction.Command);
            commandActionXml.SetValue ("ProcessSource", commandAction.ProcessSource, ProcessSourceType.Default);
            // commandAction.Action must not be null here, because CreateInParentXml reads its
            // members directly.
            _actionLoader.CreateInParentXml (commandActionXml, commandAction.Action, "Action");
        }

        private static ActionLoader _actionLoader;
    }
}
