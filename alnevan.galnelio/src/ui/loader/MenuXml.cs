/*
 * Holds name constants for menu definitions, from name, host type and entity action list name to
 * label, description, permission, parent menu and compiled scripts.
 */
namespace alnevan.galnelio.ui.loader
{
    public static class MenuXml
    {
        public const string Menu = "Menu";
        public const string Menus = "Menus";
        public const string Name = "Name";
        public const string AppHostType = "AppHostType";
        public const string Ref = "Ref";
        public const string EntityActionListName = "EntityActionListName";
        public const string Label = "Label";
        public const string Description = "Description";
        public const string Permission = "Permission";
        public const string ParentMenu = "ParentMenu";
        /// <summary>
        /// Same text as ViewResultXml.CompiledScripts.
        /// </summary>
        public const string CompiledScripts = "CompiledScripts";
    }
}
