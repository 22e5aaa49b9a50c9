/*
 * Maps an AppRole to and from XML under the element names Role and Roles, on top of the shared
 * app-resource loader. Reading and writing each run the base mapping first. They then handle the
 * role's own scalar values, then its nested collections in a fixed order: entity actions, action
 * lists, views, operations, role dependencies and entity configurations. Most collections go
 * through their own loader, created fresh on each call, while role dependencies are read and
 * written inline here.
 */
using System;
using System.Linq;
using System.Text;
using alnevan.galnelio.appresource;
using alnevan.galnelio.ui;
using System.Xml.Linq;
using alnevan.galnelio.utility;
using alnevan.galnelio.ui.loader;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.configuration.loader;
using alnevan.galnelio.configuration;

namespace alnevan.galnelio.app.loader
{
    public class AppRoleLoader : AppResourceLoaderBase<AppRole>
    {
        public AppRoleLoader() 
            : base("Role", "Roles")
        { }

        protected override void createFromXml(XElement roleXml, AppRole role)
        {
            // The shared resource values are mapped before the role-specific ones; createXml keeps
            // the same order when writing.
            base.createFromXml(roleXml, role);

            // Command falls back to Unknown when absent, and Unknown is exactly the value
            // createXml leaves out, so a role with no command round-trips unchanged.
            role.Command = roleXml.GetEnum<AppRoleCommand>("Command", AppRoleCommand.Unknown);
            role.Description = roleXml.GetString("Description");
            role.EntityAttribute = roleXml.GetString("EntityAttribute");
            role.Label = roleXml.GetString("Label");
            role.Ref = roleXml.GetString("Ref");
            // Type falls back to Application when it is absent.
            role.Type = roleXml.GetEnum<AppRoleType>("Type", AppRoleType.Application);
            
            // Each of these four lists is replaced by a new list only when its wrapper element
            // exists. When the wrapper is missing, the role keeps whatever list it already held.
            XElement entityActionsRoot = roleXml.Element("EntityActions");
            if (entityActionsRoot != null)
            {
                role.EntityActions = new EntityActionLoader().CreateListFromXml(entityActionsRoot).ToList();
            }

            XElement entityActionListsRoot = roleXml.Element("EntityActionLists");
            if (entityActionListsRoot != null)
            {
                role.EntityActionLists = new EntityActionListLoader().CreateListFromXml(entityActionListsRoot).ToList();
            }

            XElement entityViewsRoot = roleXml.Element("EntityViews");
            if (entityViewsRoot != null)
            {
                role.EntityViews = new EntityViewLoader().CreateListFromXml(entityViewsRoot).ToList();
            }

            XElement operationsRoot = roleXml.Element("Operations");
            if (operationsRoot != null)
            {
                role.Operations = new AppOperationLoader().CreateListFromXml(operationsRoot).ToList();
            }

            XElement roleDependenciesRoot = roleXml.Element("RoleDependencies");
            if (roleDependenciesRoot != null)
            {
                // Only direct RoleDependency children are read. Each is appended to the existing
                // RoleDependencies collection, so that collection must already be non-null, and
                // any entries it holds stay ahead of the loaded ones.
                foreach (XElement roleDependencyXml in roleDependenciesRoot.Elements("RoleDependency"))
                {
                    role.RoleDependencies.Add(new AppRoleDependency()
                    {
                        AppLabel = roleDependencyXml.GetString("AppLabel"),
                        Ref = roleDependencyXml.GetString("Ref"),
                        RoleLabel = roleDependencyXml.GetString("RoleLabel")
                    });
                }
            }

            var entityConfigsXml = roleXml.Element("EntityConfigurations");

            if (entityConfigsXml != null)
            {
                // One configuration loader serves every EntityConfiguration child. As with
                // dependencies, results are appended to a collection that must already exist.
                var entityConfigLoader = new EntityConfigurationLoader();

                foreach(var xml in entityConfigsXml.Elements("EntityConfiguration"))
                {
                    role.EntityConfigurations.Add(entityConfigLoader.CreateFromXml(xml));
                }
            }
        }

        protected override void createXml(AppRole role, XElement roleXml)
        {
            base.createXml(role, roleXml);

            // Command is omitted when Unknown; reading a missing Command yields Unknown again.
            if (role.Command != AppRoleCommand.Unknown)
            {
                roleXml.SetValue("Command", role.Command.ToString());
            }

            roleXml.SetValue("Description", role.Description);
            roleXml.SetValue("EntityAttribute", role.EntityAttribute);
            roleXml.SetValue("Label", role.Label);
            roleXml.SetValue("Ref", role.Ref);

            // Type is likewise omitted when it is Unknown.
            if (role.Type != AppRoleType.Unknown)
            {
                roleXml.SetValue("Type", role.Type.ToString());
            }

            // Actions, action lists and views are written whenever they are non-null, even when
            // empty. Operations, dependencies and configurations below are skipped when empty, and
            // reading that output then leaves those collections as they were.
            if (role.EntityActions != null)
            {
                roleXml.Add(new EntityActionLoader().CreateListXml(role.EntityActions));
            }

            if (role.EntityActionLists != null)
            {
                roleXml.Add(new EntityActionListLoader().CreateListXml(role.EntityActionLists));
            }

            if (role.EntityViews != null)
            {
                roleXml.Add(new EntityViewLoader().CreateListXml(role.EntityViews));
            }

            if (role.Operations != null && role.Operations.Count > 0)
            {
                roleXml.Add(new AppOperationLoader().CreateListXml(role.Operations));
            }


            if (role.RoleDependencies != null && role.RoleDependencies.Count > 0)
            {
                XElement roleDependenciesXml = new XElement("RoleDependencies");

                foreach (AppRoleDependency roleDependency in role.RoleDependencies)
                {
                    XElement roleDependencyXml = new XElement("RoleDependency");
                    // SetAttributeValue adds no attribute for a null value, so a dependency with a
                    // null AppLabel, Ref or RoleLabel is written without that attribute.
                    roleDependencyXml.SetAttributeValue("AppLabel", roleDependency.AppLabel);
                    roleDependencyXml.SetAttributeValue("Ref", roleDependency.Ref);
                    roleDependencyXml.SetAttributeValue("RoleLabel", roleDependency.RoleLabel);
                    roleDependenciesXml.Add(roleDependencyXml);
                }

                roleXml.Add(roleDependenciesXml);
            }

            if(role.EntityConfigurations != null && role.EntityConfigurations.Count > 0)
            {
                var entityConfigsXml = new XElement("EntityConfigurations");
                var entityConfigLoader = new EntityConfigurationLoader();

                foreach(var entityConfig in role.EntityConfigurations)
                {
                    var entityConfigXml = entityConfigLoader.CreateXml(entityConfig);

                    entityConfigsXml.Add(entityConfigXml);
                }

                roleXml.Add(entityConfigsXml);
            }
        }
    }
}
