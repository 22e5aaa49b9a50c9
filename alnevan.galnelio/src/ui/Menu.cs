/*
 * Describes a menu: a reference, label, description, parent menu name, permission string, entity
 * action list name, menu items and compiled scripts. It is tied to MenuLoader by its Loader
 * attribute. The parameterless constructor gives empty item and script lists. The copy constructor
 * assigns the strings directly and rebuilds each MenuItem and CompiledScript, so the copy's lists
 * are new.
 */
using alnevan.galnelio.appresource;
using alnevan.galnelio.loader;
using alnevan.galnelio.script;
using System.Collections.Generic;

namespace alnevan.galnelio.ui
{
  [Loader(typeof(loader.MenuLoader))]
  public class Menu : AppResourceBase
  {
    public Menu()
    {
      MenuItems = new List<MenuItem>();
      CompiledScripts = new List<CompiledScript>();
    }

    public Menu(Menu menu)
      : base(menu)
    {
      // Permission and ParentMenu here are plain strings, unlike the Permission object on
      // EntityAction, so direct assignment is the whole copy.
      Ref = menu.Ref;
      EntityActionListName = menu.EntityActionListName;
      Permission = menu.Permission;
      Label = menu.Label;
      Description = menu.Description;
      ParentMenu = menu.ParentMenu;
      // A null MenuItems or CompiledScripts on the source yields an empty list, so right after
      // copying neither list is null.
      MenuItems = new List<MenuItem>();
      if (menu.MenuItems != null)
      {
        foreach (MenuItem item in menu.MenuItems)
        {
          MenuItems.Add(new MenuItem(item));
        }
      }
      CompiledScripts = new List<CompiledScript>();
      if (menu.CompiledScripts != null)
      {
        foreach (CompiledScript script in menu.CompiledScripts)
        {
          CompiledScripts.Add(new CompiledScript(script));
        }
      }
    }

    private string _ref;

    public string Ref
    {
      get { return _ref; }
      set { _ref = value; }
    }

    private string _entityActionListName;

    public string EntityActionListName
    {
      get { return _entityActionListName; }
      set { _entityActionListName = value; }
    }

    private List<MenuItem> _menuItems;

    public List<MenuItem> MenuItems
    {
      get { return _menuItems; }
      set { _menuItems = value; }
    }

    private string _permission;

    public string Permission
    {
      get { return _permission; }
      set { _permission = value; }
    }

    private string _label;

    public string Label
    {
      get { return _label; }
      set { _label = value; }
    }

    private string _description;

    public string Description
    {
      get { return _description; }
      set { _description = value; }
    }

    private string _parentMenu;

    public string ParentMenu
    {
      get { return _parentMenu; }
      set { _parentMenu = value; }
    }

    private List<CompiledScript> _compiledScripts;

    public List<CompiledScript> CompiledScripts
    {
      get { return _compiledScripts; }
      set { _compiledScripts = value; }
    }

  }

}
