/*
 * Converts a menu item between its model and an XML element. Reading first takes the scalar
 * fields, with defaults where the XML leaves them out. It then reads each optional child element
 * (Permission, conditions, Action, nested menu items, pre-actions, flyout settings) only when that
 * element is present. Writing mirrors this and skips unset objects, empty lists and a Default
 * type. Nested menu items recurse through this same loader. Three static loaders are created once
 * and shared by every instance.
 */
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.account.preferences.loader;
using alnevan.galnelio.condition.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.permission.loader;
using alnevan.galnelio.ui.action.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.loader
{
    /// <summary>
    /// Xml/Model transformation - XAML, as defined by the <see cref="MenuItem"/> class.
    /// </summary>
    public class MenuItemLoader : LoaderBase<MenuItem>
    {
        public MenuItemLoader() : base("MenuItem", "MenuItems") { }

        /// <summary>
        /// Used only when writing Action; reading builds the action from the Ref shortcut or with a
        /// new ActionLoader.
        /// </summary>
        private static ActionLoader _actionLoader;
        /// <summary>
        /// Built with the true flag and used for both reading and writing PreActions, so both
        /// directions go through the same configuration.
        /// </summary>
        private static ActionLoader _preactionLoader;
        /// <summary>
        /// Both names are "FlyoutSettings", the same child name that createFromXml looks up.
        /// </summary>
        private static ActionFlyoutControlSettingsLoader _flyoutSettingsLoader;

        /// <summary>
        /// Runs once before the type is first used, so all instances share these three loaders.
        /// </summary>
        static MenuItemLoader()
        {
            _actionLoader = new ActionLoader();
            _preactionLoader = new ActionLoader(true);
            _flyoutSettingsLoader = new ActionFlyoutControlSettingsLoader("FlyoutSettings",
                "FlyoutSettings");
        }

        protected override void createFromXml(XElement menuItemXml, MenuItem menuItem)
        {
            menuItem.AppName = menuItemXml.GetString("AppName");
            menuItem.Name = menuItemXml.GetString("Name");
            menuItem.Label = menuItemXml.GetString("Label");
            menuItem.Key = menuItemXml.GetString("Key");
            menuItem.Type = menuItemXml.GetEnum("Type", MenuItemType.Default);
            menuItem.Image = menuItemXml.GetString("Image");
            menuItem.Parameters = menuItemXml.GetString("Parameters");
            menuItem.ParentMenu = menuItemXml.GetString("ParentMenu");
            menuItem.Ref = menuItemXml.GetString("Ref");
            // ValidateOnSubmit, Visible and Enabled default to true when absent, and createXml
            // passes true as the default for each of them when writing.
            menuItem.ValidateOnSubmit = menuItemXml.GetBool("ValidateOnSubmit", true);
            menuItem.HasPermission = menuItemXml.GetBool("HasPermission");
            menuItem.Visible = menuItemXml.GetBool("Visible", true);
            menuItem.Enabled = menuItemXml.GetBool("Enabled", true);
            // If Opacity is missing it becomes 100; createXml passes 100d as its default on the
            // write side.
            menuItem.Opacity = menuItemXml.GetLong("Opacity", 100L);
            menuItem.EntityActionListName = menuItemXml.GetString("EntityActionListName");
            menuItem.EntityActionListSource = menuItemXml.GetString("EntityActionListSource");

            menuItem.AutomationId = menuItemXml.GetString("AutomationId");

            var permissionXml = menuItemXml.Element("Permission");
            if (permissionXml != null)
            {
                var permissionLoader = new PermissionLoader();
                menuItem.Permission = permissionLoader.CreateFromXml(permissionXml);
            }

            // When the element is absent, the model keeps whatever EnabledWhen value it already
            // had.
            var tempEnabledWhen = menuItemXml.Element("EnabledWhen");
            if (tempEnabledWhen != null)
            {
                var conditionalLoader = new ConditionalLoader();
                menuItem.EnabledWhen = conditionalLoader.CreateListFromXml(tempEnabledWhen);
            }

            var visibleWhenXml = menuItemXml.Element("VisibleWhen");
            if (visibleWhenXml != null)
            {
                var conditionalLoader = new ConditionalLoader();
                menuItem.VisibleWhen = conditionalLoader.CreateListFromXml(visibleWhenXml);
            }

            // Action has two forms. A non-empty string value becomes an Action holding only that
            // Ref, for example "Save" gives Ref "Save". Otherwise a child Action element is fully
            // parsed. If neither is present, Action is left as it was.
            var actionInt = menuItemXml.GetString("Action");
            if (!string.IsNullOrEmpty(actionInt))
            {
                menuItem.Action = new action.Action
                {
                    Ref = menuItemXml.GetString("Action")
                };
            }
            else if (menuItemXml.Element("Action") != null)
            {
                var actionLoader = new ActionLoader();
                menuItem.Action = actionLoader.CreateFromXml(menuItemXml.Element("Action"));
            }

            var tempMenuItems = menuItemXml.Element("MenuItems");
            if (tempMenuItems != null)
            {
                // Recursion: each nested menu item is read by this same loader. AddRange appends
                // to the existing list instead of replacing it.
                menuItem.MenuItems.AddRange(this.CreateListFromXml(tempMenuItems));
            }

            var preActionsXml = menuItemXml.Element("PreActions");
            if (preActionsXml != null)
            {
                // ToList copies the parsed pre-actions into a new list assigned to the model.
                menuItem.PreActions = _preactionLoader.CreateListFromXml(preActionsXml).ToList();
            }

            // FlyoutSettings are read only for Flyout items; for other types the element is
            // ignored. createXml writes it whenever it is non-null, whatever the Type.
            if (menuItem.Type == MenuItemType.Flyout)
            {
                var flyoutSettingsXml = menuItemXml.Element("FlyoutSettings");

                if (flyoutSettingsXml != null)
                {
                    menuItem.FlyoutSettings = _flyoutSettingsLoader.CreateFromXml(flyoutSettingsXml);
                }
            }
        }

        protected override void createXml(MenuItem menuItem, XElement menuItemXml)
        {
            menuItemXml.SetValue("AppName", menuItem.AppName);
            menuItemXml.SetValue("Name", menuItem.Name);
            menuItemXml.SetValue("Label", menuItem.Label);
            menuItemXml.SetValue("Key", menuItem.Key);

            // The Type is left out when it is Default. Reading a missing Type yields Default, so
            // the value still comes back the same.
            if (menuItem.Type != MenuItemType.Default)
            {
                menuItemXml.SetValue("Type", menuItem.Type);
            }

            menuItemXml.SetValue("Image", menuItem.Image);
            menuItemXml.SetValue("Opacity", menuItem.Opacity, 100d);
            menuItemXml.SetValue("HasPermission", menuItem.HasPermission);
            menuItemXml.SetValue("Enabled", menuItem.Enabled, true);
            menuItemXml.SetValue("Visible", menuItem.Visible, true);
            menuItemXml.SetValue("Parameters", menuItem.Parameters);
            menuItemXml.SetValue("ParentMenu", menuItem.ParentMenu);
            menuItemXml.SetValue("Ref", menuItem.Ref);
            menuItemXml.SetValue("ValidateOnSubmit", menuItem.ValidateOnSubmit, true);
            menuItemXml.SetValue("EntityActionListName", menuItem.EntityActionListName);
            menuItemXml.SetValue("EntityActionListSource", menuItem.EntityActionListSource);
            menuItemXml.SetValue("AutomationId", menuItem.AutomationId);

            if (menuItem.Permission != null)
            {
                var permissionLoader = new PermissionLoader();
                menuItemXml.Add(permissionLoader.CreateXml(menuItem.Permission, "Permission"));
            }

            // Always written as a full Action element, even when it was read from the short Ref
            // form.
            if (menuItem.Action != null)
            {
                menuItemXml.Add(_actionLoader.CreateXml(menuItem.Action));
            }

            // A null or empty condition list writes no element, which the reader handles by
            // leaving the list unset.
            if (menuItem.EnabledWhen != null && menuItem.EnabledWhen.Count > 0)
            {
                var conditionalLoader = new ConditionalLoader();
                menuItemXml.Add(conditionalLoader.CreateXmlFromList(menuItem.EnabledWhen, "EnabledWhen"));
            }

            if (menuItem.VisibleWhen != null && menuItem.VisibleWhen.Count > 0)
            {
                var conditionalLoader = new ConditionalLoader();
                menuItemXml.Add(conditionalLoader.CreateXmlFromList(menuItem.VisibleWhen, "VisibleWhen"));
            }

            if (menuItem.MenuItems != null && menuItem.MenuItems.Count > 0)
            {
                // Recursion: the children are written by this same loader's list method.
                menuItemXml.Add(CreateListXml(menuItem.MenuItems));
            }

            if (menuItem.PreActions != null && menuItem.PreActions.Count > 0)
            {
                menuItemXml.Add(_preactionLoader.CreateListXml(menuItem.PreActions));
            }

            if (menuItem.FlyoutSettings != null)
            {
                menuItemXml.Add(_flyoutSettingsLoader.CreateXml(menuItem.FlyoutSettings));
            }
        }
    }
}
