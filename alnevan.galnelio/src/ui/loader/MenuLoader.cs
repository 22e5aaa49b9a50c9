/*
 * Maps Menu objects to and from XML, including nested menu items and compiled scripts, by handing
 * those lists to MenuItemLoader and CompiledScriptLoader. CreateFromParentXml lets a parent carry
 * a menu either as a bare reference name or as a full child element. CreateInParentXml writes the
 * full form back under a chosen element name. The protected overrides fill or emit the menu's own
 * fields after the base loader has handled its part.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.appresource;
using alnevan.galnelio.script.loader;
using alnevan.galnelio.utility;


namespace alnevan.galnelio.ui.loader
{
    public class MenuLoader : AppResourceLoaderBase<Menu>
    {
      
        /// <summary>
        /// Passes the single name "Menu" and the plural "Menus" to the base loader.
        /// </summary>
        public MenuLoader()
            : base("Menu", "Menus")
        {
        }

        /// <summary>
        /// The reference form is checked first. When the parent has a non-empty value under
        /// elementName, a Menu holding only Ref is returned and any full child element of the same
        /// name is not read. Returns null when neither form is present.
        /// </summary>
        public Menu CreateFromParentXml(XElement parentXml, string elementName)
        {
            // just a reference
            if (!String.IsNullOrEmpty(parentXml.GetString(elementName)))
            {
                return new Menu { Ref = parentXml.GetString(elementName) };
            }

            if (parentXml.Element(elementName) != null)
            {
                return CreateFromXml(parentXml.Element(elementName));
            }

            return null;
        }

        /// <summary>
        /// Writes the full element form, with Ref as one of its values, and never the bare
        /// reference form that CreateFromParentXml also accepts.
        /// </summary>
        public void CreateInParentXml(XElement parentXml, string elementName, Menu menu)
        {
            parentXml.AddIfDefined(CreateXml(menu, elementName));
        }

        protected override void createFromXml(XElement menuXml, Menu menu)
        {
            // Base fields are loaded before the menu's own ones.
            base.createFromXml(menuXml, menu);

            menu.Ref = menuXml.GetString("Ref");

            menu.EntityActionListName = menuXml.GetString("EntityActionListName");
            menu.Label = menuXml.GetString("Label");
            menu.Description = menuXml.GetString("Description");
            menu.Permission = menuXml.GetString("Permission");
            menu.ParentMenu = menuXml.GetString("ParentMenu");

            var menuItemsXml = menuXml.Element("MenuItems");
            if (menuItemsXml != null)
            {
                // Items are appended to the existing MenuItems list rather than replacing it, so
                // that list must already exist on a new Menu.
                var menuItemLoader = new MenuItemLoader();
                menu.MenuItems.AddRange(menuItemLoader.CreateListFromXml(menuItemsXml));
            }

            var compiledScriptsXml = menuXml.Element("CompiledScripts");
            if (compiledScriptsXml != null)
            {
                var compiledScriptLoader = new CompiledScriptLoader();
                // Compiled scripts replace the list outright. When the element is absent, the
                // property keeps whatever value the Menu started with.
                menu.CompiledScripts = compiledScriptLoader.CreateListFromXml(compiledScriptsXml).ToList();
            }
        }


        protected override void createXml(Menu menu, XElement menuXml)
        {
            base.createXml(menu, menuXml);

            menuXml.SetValue("Ref", menu.Ref);

            menuXml.SetValue("EntityActionListName", menu.EntityActionListName);
            menuXml.SetValue("Label", menu.Label);
            menuXml.SetValue("Description", menu.Description);
            menuXml.SetValue("Permission", menu.Permission);
            menuXml.SetValue("ParentMenu", menu.ParentMenu);

            // A null or empty list produces no MenuItems or CompiledScripts element, and the read
            // side treats that absence as nothing to add.
            if (menu.MenuItems != null && menu.MenuItems.Count > 0)
            {
                var menuItemLoader = new MenuItemLoader();
                menuXml.Add(menuItemLoader.CreateListXml(menu.MenuItems));
            }

            if (menu.CompiledScripts != null && menu.CompiledScripts.Any())
            {
                var compiledScriptLoader = new CompiledScriptLoader();
                menuXml.Add(compiledScriptLoader.CreateListXml(menu.CompiledScripts));
            }
        }
    }
}
