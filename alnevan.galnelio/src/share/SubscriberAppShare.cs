/*
 * Flat data object of five strings: an app name, a domain share id and a menu item's label, parent
 * menu and key. All start null and are stored without checks.
 */
using alnevan.galnelio.applist;
using alnevan.galnelio.ui;
using alnevan.galnelio.condition;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.share
{
  public class SubscriberAppShare
  {
    private string _appName;
    private string _domainShareId;
    /// <summary>
    /// The menu item is kept as three plain strings rather than a MenuItem object, unlike
    /// Share.MenuItem.
    /// </summary>
    private string _menuItemLabel;
    private string _menuItemParentMenu;
    private string _menuItemKey;

    public string AppName
    {
      get { return _appName; }
      set { _appName = value; }
    }

    public string DomainShareId
    {
      get { return _domainShareId; }
      set { _domainShareId = value; }
    }

    public string MenuItemLabel
    {
      get { return _menuItemLabel; }
      set { _menuItemLabel = value; }
    }

    public string MenuItemParentMenu
    {
      get { return _menuItemParentMenu; }
      set { _menuItemParentMenu = value; }
    }

    public string MenuItemKey
    {
      get { return _menuItemKey; }
      set { _menuItemKey = value; }
    }
  }
}
