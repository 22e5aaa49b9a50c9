/*
 * Holds name constants for step panel settings and their cancel and done actions.
 */
namespace alnevan.galnelio.ui.loader
{
    public static class StepPanelSettingsXml
    {
        public const string StepPanelSettings = "StepPanelSettings";
        public const string CancelAction = "CancelAction";
        public const string DoneAction = "DoneAction";
    }
}
