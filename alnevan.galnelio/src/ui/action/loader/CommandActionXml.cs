/*
 * Holds name constants for command actions. Action and CommandActions repeat text also held in
 * ActionXml.
 */
namespace alnevan.galnelio.ui.action.loader
{
    public static class CommandActionXml
    {
        public const string CommandAction = "CommandAction";
        public const string CommandActions = "CommandActions";
        public const string Command = "Command";
        public const string Action = "Action";
        public const string ProcessSource = "ProcessSource";
    }
}
