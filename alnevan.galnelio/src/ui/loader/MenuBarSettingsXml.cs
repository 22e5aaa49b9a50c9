/*
 * Holds name constants for menu bar settings and the menu item display type.
 */
namespace alnevan.galnelio.ui.loader
{
    public static class MenuBarSettingsXml
    {
        public const string MenuBarSettings = "MenuBarSettings";
        public const string MenuItemDisplayType = "MenuItemDisplayType";
    }
}
