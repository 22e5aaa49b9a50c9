/*
 * Holds name constants for menu items, parent menu, permission and automation id, sharing text
 * with MenuXml and ControlXml.
 */
namespace alnevan.galnelio.ui.loader
{
    public static class MenuItemXml
    {
        public const string MenuItem = "MenuItem";
        public const string MenuItems = "MenuItems";
        public const string ParentMenu = "ParentMenu";
        public const string Permission = "Permission";
        public const string AutomationId = "AutomationId";
    }
}
