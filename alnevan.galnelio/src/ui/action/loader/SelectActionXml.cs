/*
 * Holds three name constants for select actions, including the When condition name.
 */
namespace alnevan.galnelio.ui.action.loader
{
    public static class SelectActionXml
    {
        public const string Action = "Action";
        public const string SelectAction = "SelectAction";
        public const string When = "When";
    }
}
