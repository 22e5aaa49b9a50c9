/*
 * Holds name constants for a group of load actions, its completion action and execution mode.
 */
namespace alnevan.galnelio.ui.loader
{
    public static class LoadActionsXml
    {
        public const string LoadActions = "LoadActions";
        public const string LoadCompleteAction = "LoadCompleteAction";
        public const string ExecutionMode = "ExecutionMode";
    }
}
