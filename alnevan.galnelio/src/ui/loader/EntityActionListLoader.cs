/*
 * Reads and writes an EntityActionList element: first the base resource values, then EntityDef,
 * Ref and DataSource, then the EntityActions child. Each entry in that child is handled by
 * EntityActionLoader.
 */
using alnevan.galnelio.appresource;
using alnevan.galnelio.common;
using alnevan.galnelio.loader;
using alnevan.galnelio.permission.loader;
using alnevan.galnelio.utility;
using alnevan.galnelio.entity;
using alnevan.galnelio.condition.loader;
using System.Xml.Linq;
using System.Linq;

namespace alnevan.galnelio.ui.loader
{
  public class EntityActionListLoader : AppResourceLoaderBase<EntityActionList>
  {
    #region Constructor

    public EntityActionListLoader()
      : base("EntityActionList", "EntityActionLists")
    { }

    #endregion

    #region Protected Methods

    protected override void createFromXml(XElement entityActionListXml, EntityActionList entityActionList)
    {
      // Base values are read first, mirroring createXml, which writes them first.
      base.createFromXml(entityActionListXml, entityActionList);

      entityActionList.EntityDef = entityActionListXml.GetString("EntityDef");
      entityActionList.Ref = entityActionListXml.GetString("Ref");
      entityActionList.DataSource = entityActionListXml.GetString("DataSource");                  

      // Entity actions.
      if (entityActionListXml.Element("EntityActions") != null)
      {
        // EntityActions is replaced only when the child exists; otherwise the object keeps its
        // existing list.
        var entityActionXml = entityActionListXml.Element("EntityActions");
        var entityActionLoader = new EntityActionLoader();
        entityActionList.EntityActions = entityActionLoader.CreateListFromXml(entityActionXml).ToList();
      }
    }

    protected override void createXml(EntityActionList entityActionList, XElement entityActionListXml)
    {
      base.createXml(entityActionList, entityActionListXml);

      entityActionListXml.SetValue("EntityDef", entityActionList.EntityDef);
      entityActionListXml.SetValue("Ref", entityActionList.Ref);
      entityActionListXml.SetValue("DataSource", entityActionList.DataSource);      

      var entityActionLoader = new EntityActionLoader();
      // The EntityActions list is written without a null or empty check, so it is always passed to
      // CreateListXml.
      entityActionListXml.Add(entityActionLoader.CreateListXml(entityActionList.EntityActions));
    }

    #endregion
  }
}
