/*
 * Holds name constants for panels: ShowNew, ShowDelete and ShowDeleteConfirmation, an actions
 * reference, name and title.
 */
namespace alnevan.galnelio.ui.loader
{
    public static class PanelXml
    {
        public const string Panel = "Panel";
        public const string Panels = "Panels";
        public const string ShowNew = "ShowNew";
        public const string ShowDelete = "ShowDelete";
        public const string ShowDeleteConfirmation = "ShowDeleteConfirmation";
        public const string ActionsRef = "ActionsRef";
        public const string Name = "Name";
        public const string Title = "Title";
    }
}
