/*
 * Groups entity actions under an entity definition name, a reference and a data source string, and
 * is tied to EntityActionListLoader by its Loader attribute. Copying goes down the tree: each
 * EntityAction is rebuilt by its own copy constructor, which in turn rebuilds its permission, menu
 * item and conditions.
 */
using alnevan.galnelio.appresource;
using alnevan.galnelio.loader;
using System.Collections.Generic;

namespace alnevan.galnelio.ui
{
  [Loader(typeof(loader.EntityActionListLoader))]
  public class EntityActionList : AppResourceBase
  {
    public EntityActionList()
    {
      EntityActions = new List<EntityAction>();
    }

    public EntityActionList(EntityActionList entityActionList)
      : base(entityActionList)
    {
      // The source's EntityActions must be non-null, since it is enumerated without a check; an
      // empty source list yields an empty copy.
      EntityActions = new List<EntityAction>();
      EntityDef = entityActionList.EntityDef;
      Ref = entityActionList.Ref;
      DataSource = entityActionList.DataSource;
      foreach (EntityAction entityAction in entityActionList.EntityActions)
      {
        EntityActions.Add(new EntityAction(entityAction));
      }
    }

    private string _entityDef;

    public string EntityDef
    {
      get { return _entityDef; }
      set
      {
        _entityDef = value;
      }
    }

    private string _ref;

    public string Ref
    {
      get { return _ref; }
      set
      {
        _ref = value;
      }
    }

    private string _dataSource;

    public string DataSource
    {
      get { return _dataSource; }
      set
      {
        _dataSource = value;
      }
    }

    private List<EntityAction> _entityActions;

    public List<EntityAction> EntityActions
    {
      get { return _entityActions; }
      set { _entityActions = value; }
    }
  }
}
