/*
 * Control settings with one MenuItemDisplayType value, which holds that type's default on a new
 * instance and is copied as-is by the copy constructor.
 */
using alnevan.galnelio.parameter;

namespace alnevan.galnelio.ui
{
  public class MenuBarSettings : ControlSettings
  {
    private MenuItemDisplayType _menuItemDisplayType;

    public MenuItemDisplayType MenuItemDisplayType
    {
      get { return _menuItemDisplayType; }
      set { _menuItemDisplayType = value; }
    }

    public MenuBarSettings()
    {
    }

    public MenuBarSettings(MenuBarSettings menuBarSettings)
    {
      MenuItemDisplayType = menuBarSettings.MenuItemDisplayType;
    }
  }
}
