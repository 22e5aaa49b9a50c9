/*
 * Holds two name constants for target actions: TargetAction and Action.
 */
namespace alnevan.galnelio.ui.action.loader
{
    public static class TargetActionXml
    {
        public const string TargetAction = "TargetAction";
        public const string Action = "Action";
    }
}
