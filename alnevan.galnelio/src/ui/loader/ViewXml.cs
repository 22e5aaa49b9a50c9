/*
 * Holds fixed string keys for views, each a compile-time const, so C# copies its value into every
 * assembly that uses it and a changed value reaches those assemblies only after they are rebuilt.
 * Every value equals its member name except DataSource. Several values, such as Action, AppName,
 * Description, Label, Name, Type, Version and PlatformScript, also occur in the workflow, activity
 * and user key classes, so searching for a value can turn up keys from unrelated classes.
 */
namespace alnevan.galnelio.ui.loader
{
    public static class ViewXml
    {
        public const string Action = "Action";
        public const string AllowInputWhenBusy = "AllowInputWhenBusy";
        /// <summary>
        /// Singular and plural pairs such as Action/Actions, Control/Controls, Event/Events,
        /// Title/Titles and View/Views are distinct keys with distinct values, not aliases of one
        /// another.
        /// </summary>
        public const string Actions = "Actions";
        public const string AppName = "AppName";
        public const string ConfigurationEnabled = "ConfigurationEnabled";
        public const string Control = "Control";
        public const string Controls = "Controls";
        /// <summary>
        /// The member is DataSource but its value is "DataSourceName", so the literal text
        /// "DataSource" written in place of this constant would not match it.
        /// </summary>
        public const string DataSource = "DataSourceName";
        public const string Description = "Description";
        public const string DomainShareId = "DomainShareId";
        public const string DomainPartitionId = "DomainPartitionId";
        public const string DomainShareEntityId = "DomainShareEntityId";
        public const string Event = "Event";
        public const string Events = "Events";
        public const string HeaderStyle = "HeaderStyle";
        public const string HostHooks = "HostHooks";
        public const string HostScript = "HostScript";
        public const string Id = "Id";
        public const string IsAnchorable = "IsAnchorable";
        public const string IsActionable = "IsActionable";
        public const string IsCloseable = "IsCloseable";
        public const string IsMobileReady = "IsMobileReady";
        public const string IsCollapsable = "IsCollapsable";
        public const string IsExpandable = "IsExpandable";
        public const string IsMovable = "IsMovable";
        public const string IsReadonly = "IsReadonly";
        public const string IsResizable = "IsResizable";
        public const string IsWindow = "IsWindow";
        public const string ItemDataSource = "ItemDataSource";
        public const string Label = "Label";
        public const string Menu = "Menu";
        public const string ModalMenu = "ModalMenu";
        public const string ModelClass = "ModelClass";
        public const string Name = "Name";
        public const string Permission = "Permission";
        public const string PlatformHooks = "PlatformHooks";
        public const string PlatformScript = "PlatformScript";
        public const string Ref = "Ref";
        public const string RefreshAction = "RefreshAction";
        public const string ScriptImports = "ScriptImports";
        public const string BlockScriptImports = "BlockScriptImports";
        public const string ShowCurrentListInTitle = "ShowCurrentListInTitle";
        public const string ShowCurrentListItemInTitle = "ShowCurrentListItemInTitle";
        public const string ShowTitle = "ShowTitle";
        public const string ShowGridLines = "ShowGridLines";
        public const string Style = "Style";
        public const string Title = "Title";
        public const string Titles = "Titles";
        public const string Type = "Type";
        public const string Version = "Version";
        public const string View = "View";
        public const string ViewClass = "ViewClass";
        public const string ViewMenus = "ViewMenus";
        public const string Views = "Views";
    }
}
