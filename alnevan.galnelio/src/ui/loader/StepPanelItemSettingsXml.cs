/*
 * Holds name constants for step panel item settings: AllowPrevious, AllowNext, AllowCancel and
 * AllowDone, plus navigation menu items.
 */
namespace alnevan.galnelio.ui.loader
{
    public static class StepPanelItemSettingsXml
    {
        public const string StepPanelItemSettings = "StepPanelItemSettings";
        public const string AllowPrevious = "AllowPrevious";
        public const string AllowNext = "AllowNext";
        public const string AllowCancel = "AllowCancel";
        public const string AllowDone = "AllowDone";
        public const string NavigationMenuItems = "NavigationMenuItems";
    }
}
