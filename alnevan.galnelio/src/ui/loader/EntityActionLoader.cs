/*
 * Reads and writes one EntityAction element on top of AppResourceLoaderBase. Ref, EntityDef and
 * two enum values come first. The optional Permission, MenuItem and Where children are then built
 * by their own loaders. Where holds a list of conditions handled by ConditionalLoader.
 */
using alnevan.galnelio.appresource;
using alnevan.galnelio.common;
using alnevan.galnelio.loader;

using alnevan.galnelio.utility;
using alnevan.galnelio.entity;

using alnevan.galnelio.permission.loader;
using alnevan.galnelio.condition.loader;
using System.Xml.Linq;

namespace alnevan.galnelio.ui.loader
{
  public class EntityActionLoader : AppResourceLoaderBase<EntityAction>
  {
    #region Constructor

    public EntityActionLoader()
      : base("EntityAction", "EntityActions")
    { }

    #endregion

    #region Protected Methods

    protected override void createFromXml(XElement entityActionXml, EntityAction entityAction)
    {
      base.createFromXml(entityActionXml, entityAction);
      
      entityAction.Ref = entityActionXml.GetString("Ref");
      entityAction.EntityDef = entityActionXml.GetString("EntityDef");

      // EntityType and Debug fall back to their Default members when absent.
      entityAction.EntityType = entityActionXml.GetEnum<EntityActionEntityType>("EntityType", EntityActionEntityType.Default);
      entityAction.Debug = entityActionXml.GetEnum<BooleanType>("Debug", BooleanType.Default);

      // Permission.
      var permissionXml = entityActionXml.Element("Permission");
      // Each optional child is parsed only when present, so a missing one leaves the property as
      // the object had it.
      if (permissionXml != null)
      {
        var permLoader = new PermissionLoader();
        entityAction.Permission = permLoader.CreateFromXml(permissionXml);
      }

      // Menu Item.
      var menuItemXml = entityActionXml.Element("MenuItem");
      if (menuItemXml != null)
      {
        var menuItemLoader = new MenuItemLoader();
        entityAction.MenuItem = menuItemLoader.CreateFromXml(menuItemXml);
      }
      
      // Where.
      var whereXml = entityActionXml.Element("Where");
      if (whereXml != null)
      {
        // The fully qualified name selects ConditionalLoader from the condition loader namespace.
        var condLoader = new alnevan.galnelio.condition.loader.ConditionalLoader();
        entityAction.Where = condLoader.CreateListFromXml(whereXml);
      }
    }

    protected override void createXml(EntityAction entityAction, XElement entityActionXml)
    {
      base.createXml(entityAction, entityActionXml);

      entityActionXml.SetValue("Ref", entityAction.Ref);
      entityActionXml.SetValue("EntityDef", entityAction.EntityDef);
      // The third argument matches the fallback the reader uses for the same name, so both sides
      // treat Default as the value for a missing entry.
      entityActionXml.SetValue("EntityType", entityAction.EntityType, EntityActionEntityType.Default);
      entityActionXml.SetValue("Debug", entityAction.Debug, BooleanType.Default);

      // Permission.
      if (entityAction.Permission != null)
      {
        var permLoader = new PermissionLoader();
        // Permission is written under the name Permission, the same child name the reader looks
        // up. MenuItemLoader chooses its own element name.
        entityActionXml.Add(permLoader.CreateXml(entityAction.Permission, "Permission"));                  
      }

      // Menu Item.
      if (entityAction.MenuItem != null)
      {
        var menuItemLoader = new MenuItemLoader();
        entityActionXml.Add(menuItemLoader.CreateXml(entityAction.MenuItem));
      }

      // Where.
      var condLoader = new alnevan.galnelio.condition.loader.ConditionalLoader();
      // Where is written with no null check; the list and the wrapper name Where go to
      // CreateXmlFromList.
      entityActionXml.Add(condLoader.CreateXmlFromList(entityAction.Where, "Where"));
    }

    #endregion
  }
}
