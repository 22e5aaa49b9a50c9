/*
 * Lists menu item kinds with fixed numbers. Zero is Apps, not Default, which is 3, so an unset
 * field reads as Apps.
 */
namespace alnevan.galnelio.ui
{
    public enum MenuItemType
    {
        Apps = 0,
        Auto = 1,
        ButtonBar = 2,
        Default = 3,
        EntityActions = 4,
        EntityActionList = 5,
        Favorites = 6,
        Group = 7,
        Workflow = 8,
        Flyout = 9,
        Separator = 10
    }
}
