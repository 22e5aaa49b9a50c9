/*
 * Holds one configured action for an entity: the entity definition and type it applies to, a menu
 * item, a permission, a reference string, a debug setting and a list of Where conditions. The
 * parameterless constructor starts with an empty Where list. The copy constructor builds a new
 * Permission, a new MenuItem and a new Conditional for each condition, so the copy's Where list
 * and these nested objects are new instances. Strings and the EntityType and Debug values are
 * assigned directly.
 */
using alnevan.galnelio.appresource;
using alnevan.galnelio.condition;
using alnevan.galnelio.loader;
using alnevan.galnelio.permission;
using System.Collections.Generic;

namespace alnevan.galnelio.ui
{
  [Loader(typeof(loader.EntityActionLoader))]
  public class EntityAction : AppResourceBase
  {
    private string _entityDef;
    private EntityActionEntityType _entityType;
    private MenuItem _menuItem;
    private Permission _permission;
    private string _ref;
    private List<Conditional> _where;
    private common.BooleanType _debug;

    public EntityAction()
    {
      Where = new List<Conditional>();
    }

    public EntityAction(EntityAction entityAction)
      : base(entityAction)
    {
      // The source's Where list must be non-null, because the loop below enumerates it without a
      // check and a null list throws NullReferenceException.
      Where = new List<Conditional>();
      EntityDef = entityAction.EntityDef;
      EntityType = entityAction.EntityType;
      Debug = entityAction.Debug;
      // If the source has no Permission or no MenuItem, that member stays null here rather than
      // being created.
      if (entityAction.Permission != null)
      {
        Permission = new Permission(entityAction.Permission);
      }
      if (entityAction.MenuItem != null)
      {
        MenuItem = new MenuItem(entityAction.MenuItem);
      }
      Ref = entityAction.Ref;
      foreach (Conditional where in entityAction.Where)
      {
        Where.Add(new Conditional(where));
      }
    }

    public string EntityDef
    {
      get { return _entityDef; }
      set
      {
        _entityDef = value;
      }
    }

    public EntityActionEntityType EntityType
    {
      get { return _entityType; }
      set
      {
        _entityType = value;
      }
    }


    public MenuItem MenuItem
    {
      get { return _menuItem; }
      set { _menuItem = value; }
    }

    public Permission Permission
    {
      get { return _permission; }
      set { _permission = value; }
    }

    public string Ref
    {
      get { return _ref; }
      set { _ref = value; }
    }

    public List<Conditional> Where
    {
      get { return _where; }
      set { _where = value; }
    }

    public common.BooleanType Debug
    {
      get { return _debug; }
      set { _debug = value; }
    }
  }
}
