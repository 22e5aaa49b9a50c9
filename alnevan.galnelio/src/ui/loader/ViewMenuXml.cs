/*
 * Holds name constants for view menus: the entry, the list, its name and menu.
 */
namespace alnevan.galnelio.ui.loader
{
    public static class ViewMenuXml
    {
        public const string ViewMenu = "ViewMenu";
        public const string ViewMenus = "ViewMenus";
        public const string Name = "Name";
        public const string Menu = "Menu";
    }
}
