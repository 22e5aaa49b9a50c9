using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.loader
{
    /// <summary>
    /// <para>Xml/Model transformation - XAML, as defined by the <see cref="MenuBarSettings"/> class.  This class is where
    /// XML tags and element names are defined for the menu bar settings that may appear within control settings xml.</para>
    /// Xml Example:
    ///  &lt;MenuBarSettings&gt;
    ///     &lt;MenuItemDisplayType&gt;Default&lt;/MenuItemDisplayType&gt;
    /// &lt;/MenuBarSettings&gt;
    /// </summary>
    public class MenuBarSettingsLoader : LoaderBase<MenuBarSettings>
    {
        public MenuBarSettingsLoader() : base("MenuBarSettings", "MenuBarSettings") { }

        protected override void createFromXml(XElement menuBarSettingsXml, MenuBarSettings menuBarSettings)
        {
            menuBarSettings.MenuItemDisplayType = menuBarSettingsXml.GetEnum("MenuItemDisplayType", MenuItemDisplayType.Default);
        }

        protected override void createXml(MenuBarSettings menuBarSettings, XElement menuBarSettingsXml)
        {
            menuBarSettingsXml.SetValue("MenuItemDisplayType", menuBarSettings.MenuItemDisplayType);
        }
    }
}
