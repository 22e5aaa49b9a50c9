/*
 * Reads and writes entity definitions as XML on top of the app-resource handling in the base
 * class, whose createFromXml and createXml run first in each direction. Scalar settings map
 * one-to-one onto named values. Attributes, permissions, the platform script, hooks and tokens are
 * handed to sub-loaders held in static fields, so every EntityDefLoader shares one set of them.
 * Parent definitions are kept as name-only placeholders. The option, expression, copy and behavior
 * blocks each go through a PropertyCollection built from the matching EntityDef.* element. A block
 * that is absent on read leaves that property of the EntityDef as it was. The parent, permission,
 * hook, token and invalidation lists are written only when they hold items.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Xml.Linq;

using alnevan.galnelio.common;
using alnevan.galnelio.property;
using alnevan.galnelio.script;
using alnevan.galnelio.script.loader;
using alnevan.galnelio.hook;
using alnevan.galnelio.hub.behavior;
using alnevan.galnelio.hub.expression;
using alnevan.galnelio.option;
using alnevan.galnelio.appresource;
using alnevan.galnelio.permission;
using alnevan.galnelio.permission.loader;
using alnevan.galnelio.utility;
using alnevan.galnelio.entity.loader;

using alnevan.galnelio.hook.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.app.loader;
using alnevan.galnelio.entity.copy;

namespace alnevan.galnelio.entity.loader {
    public class EntityDefLoader : AppResourceLoaderBase<EntityDef> {
        
        /// <summary>
        /// The sub-loaders are built once, in the static constructor, and are constructed without a
        /// session, so the same instances serve every loader and every call.
        /// </summary>
        private static PlatformHookLoader _platformHookLoader;
        private static ScriptSettingsLoader _scriptSettingsLoader;
        private static EntityDefAttributeListLoader _entityDefAttributeListLoader;
        private static PermissionLoader _permissionLoader;
        private static AppLoader _appLoader;
        private static EntityDefTokenLoader _tokenLoader;
        
        static EntityDefLoader() {
            _platformHookLoader = new PlatformHookLoader();
            _scriptSettingsLoader = new ScriptSettingsLoader();
            _entityDefAttributeListLoader = new EntityDefAttributeListLoader();
            _permissionLoader = new PermissionLoader();
            _appLoader = new AppLoader();
            _tokenLoader = new EntityDefTokenLoader();
        }

        /// <summary>
        /// The two names go to the base loader as the singular and plural element names, the same
        /// pattern as the singularXmlName and pluralXmlName parameters of EntityKeyLoader.
        /// </summary>
        public EntityDefLoader() : base("EntityDef", "EntityDefs") { }

        /// <summary>
        /// Fills an EntityDef the caller already created. The base call comes first, so the shared
        /// resource fields are set before the entity-specific ones. Tri-state flags are read with
        /// BooleanType.Default as the fallback, and EntityType is parsed from its string with
        /// EntityType.Standard as the fallback.
        /// </summary>
        protected override void createFromXml(XElement entityDefXml, EntityDef entityDef) {
            base.createFromXml(entityDefXml, entityDef);
            entityDef.IsAttachable = entityDefXml.GetEnum<BooleanType>("IsAttachable", BooleanType.Default);
            entityDef.IsBrowsable = entityDefXml.GetEnum<BooleanType>("IsBrowsable", BooleanType.Default);
            entityDef.IsConfigurable = entityDefXml.GetEnum<BooleanType>("IsConfigurable", BooleanType.Default);
            entityDef.Description = entityDefXml.GetString("Description");
            entityDef.Label = entityDefXml.GetString("Label");
            entityDef.LabelPlural = entityDefXml.GetString("LabelPlural");
            entityDef.LabelAbbv = entityDefXml.GetString("LabelAbbv");
            entityDef.LabelAbbvPlural = entityDefXml.GetString("LabelAbbvPlural");
            entityDef.CreatedDateTime = entityDefXml.GetDateTime("CreatedDateTime");
            entityDef.LastModifiedDateTime = entityDefXml.GetDateTime("LastModifiedDateTime");
            entityDef.EntityType = EnumHelper<EntityType>.Parse(entityDefXml.GetString("EntityType"), EntityType.Standard);
            entityDef.IsSearchable = entityDefXml.GetEnum<BooleanType>("IsSearchable", BooleanType.Default);
            entityDef.IsReportable = entityDefXml.GetEnum<BooleanType>("IsReportable", BooleanType.Default);
            entityDef.DefaultEntityActionList = entityDefXml.GetString("DefaultEntityActionList");
            entityDef.DefaultReport = entityDefXml.GetString("DefaultReport");
            entityDef.OwnerDeleteDeactivatesLinks = entityDefXml.GetEnum<BooleanType>("OwnerDeleteDeactivatesLinks", BooleanType.Default);
            entityDef.DeleteDeactivatesLinks = entityDefXml.GetEnum<BooleanType>("DeleteDeactivatesLinks", BooleanType.Default);
            entityDef.OwnerDeleteDeactivatesOwnerChildren = entityDefXml.GetEnum<BooleanType>("OwnerDeleteDeactivatesOwnerChildren", BooleanType.Default);
            entityDef.AppName = entityDefXml.GetString("AppName");
            entityDef.AppLabel = entityDefXml.GetString("AppLabel");
            // Attributes are replaced only when an Attributes element exists. Otherwise the
            // EntityDef keeps whatever list it already had.
            XElement attribsXml = entityDefXml.Element("Attributes");
            if (attribsXml != null) {
                entityDef.Attributes = _entityDefAttributeListLoader.CreateFromXml(attribsXml);
            }
            // Each parent becomes a new EntityDef that carries only the Ref name; nothing else
            // about the parent is loaded here. ParentEntityDefs must already be non-null on the
            // EntityDef, because Add is called on it directly.
            XElement parentEntityDefXml = entityDefXml.Element("ParentEntityDefs");
            if (parentEntityDefXml != null) {
                foreach (XElement parentEntityDefRefXml in parentEntityDefXml.Elements("EntityDef")) {
                    entityDef.ParentEntityDefs.Add(new EntityDef() { Name = parentEntityDefRefXml.GetString("Ref") });
                }
            }
            // The single ParentEntityDef value is a fallback, consulted only when the list form
            // gave no parents. For example, a definition with two listed parents and also a
            // ParentEntityDef value ends up with just the two listed parents.
            if (entityDef.ParentEntityDefs.Count == 0) {
                string parentRefName = entityDefXml.GetString("ParentEntityDef");
                if (!string.IsNullOrEmpty(parentRefName)) {
                    entityDef.ParentEntityDefs.Add(new EntityDef() { Name = parentRefName });
                }
            }
            XElement permissionsXml = entityDefXml.Element("Permissions");
            if (permissionsXml != null) {
                foreach (XElement permissionXml in permissionsXml.Elements("Permission")) {
                    Permission perm = _permissionLoader.CreateFromXml(permissionXml);
                    // When the permission loader leaves Name empty, the element's text content
                    // becomes the name. This way a Permission element that holds only a name as
                    // text still produces a named permission.
                    if (string.IsNullOrEmpty(perm.Name)) {
                        perm.Name = permissionXml.Value;
                    }
                    entityDef.Permissions.Add(perm);
                }
            }
            // The platform script is read under the name PlatformScript, and createXml writes it
            // back under that same name through CreateInParentXml.
            entityDef.PlatformScript = _scriptSettingsLoader.CreateFromParentXml(entityDefXml, "PlatformScript");
            XElement platformHooksXml = entityDefXml.Element("PlatformHooks");
            if (platformHooksXml != null) {
                entityDef.PlatformHooks.AddRange(_platformHookLoader.CreateListFromXml(platformHooksXml));
            }
            XElement tokensXml = entityDefXml.Element("EntityDefTokens");
            if (tokensXml != null) {
                entityDef.Tokens.AddRange(_tokenLoader.CreateListFromXml(tokensXml));
            }
            XElement invalidationsXml = entityDefXml.Element("Invalidations");
            if (invalidationsXml != null) {
                // Each Invalidation element contributes one attribute name, taken from its
                // AttributeName value.
                foreach (XElement invalidationXml in invalidationsXml.Elements("Invalidation")) {
                    String attributeName = invalidationXml.GetString("AttributeName");
                    entityDef.Invalidations.Add(attributeName);
                }
            }
            // Options are built with an empty prefix, while expressions, copy and behaviors pass
            // their own section names. For a written definition to read back, the
            // Properties.CreateXml calls in createXml must produce elements with these EntityDef.*
            // names.
            var optionsXml = entityDefXml.Element("EntityDef.Options");
            if (optionsXml != null) {
                PropertyCollection propertyCollection = new PropertyCollection(optionsXml, "");
                entityDef.Options = new OptionCollection(propertyCollection);
            }
            var exprXml = entityDefXml.Element("EntityDef.Expressions");
            if (exprXml != null) {
                PropertyCollection propertyCollection = new PropertyCollection(exprXml, "Expressions");
                entityDef.Expressions = new ExpressionCollection(propertyCollection);
            }
            var copyXml = entityDefXml.Element("EntityDef.Copy");
            if (copyXml != null) {
                PropertyCollection propertyCollection = new PropertyCollection(copyXml, "Copy");
                entityDef.Copy = new Copy(propertyCollection);
            }
            var behaviorsXml = entityDefXml.Element("EntityDef.Behaviors");
            if (behaviorsXml != null) {
                PropertyCollection propertyCollection = new PropertyCollection(behaviorsXml, "Behaviors");
                entityDef.Behaviors = new Behaviors(propertyCollection);
            }
        }

        /// <summary>
        /// Writes in the reverse direction of createFromXml, again calling the base first. Here
        /// OwnerDeleteDeactivatesOwnerChildren is written before DeleteDeactivatesLinks, the
        /// opposite of the read side. The reader asks for each value by name.
        /// </summary>
        protected override void createXml(EntityDef entityDef, XElement entityDefXml) {
            base.createXml(entityDef, entityDefXml);
            entityDefXml.SetValue("IsAttachable", entityDef.IsAttachable, BooleanType.Default);
            entityDefXml.SetValue("IsBrowsable", entityDef.IsBrowsable, BooleanType.Default);
            entityDefXml.SetValue("IsConfigurable", entityDef.IsConfigurable, BooleanType.Default);
            entityDefXml.SetValue("Description", entityDef.Description);
            entityDefXml.SetValue("Label", entityDef.Label);
            entityDefXml.SetValue("LabelPlural", entityDef.LabelPlural);
            entityDefXml.SetValue("LabelAbbv", entityDef.LabelAbbv);
            entityDefXml.SetValue("LabelAbbvPlural", entityDef.LabelAbbvPlural);
            // The dates are written in the culture-invariant round-trip format, which GetDateTime
            // reads back under any culture.
            entityDefXml.SetValue("CreatedDateTime", entityDef.CreatedDateTime.ToString("o", CultureInfo.InvariantCulture));
            entityDefXml.SetValue("LastModifiedDateTime", entityDef.LastModifiedDateTime.ToString("o", CultureInfo.InvariantCulture));
            // ToString gives the enum member name, which is the string EnumHelper.Parse receives
            // when the definition is read again.
            entityDefXml.SetValue("EntityType", entityDef.EntityType.ToString());
            entityDefXml.SetValue("IsSearchable", entityDef.IsSearchable, BooleanType.Default);
            entityDefXml.SetValue("IsReportable", entityDef.IsReportable, BooleanType.Default);
            entityDefXml.SetValue("DefaultEntityActionList", entityDef.DefaultEntityActionList);
            entityDefXml.SetValue("DefaultReport", entityDef.DefaultReport);
            entityDefXml.SetValue("OwnerDeleteDeactivatesLinks", entityDef.OwnerDeleteDeactivatesLinks, BooleanType.Default);
            entityDefXml.SetValue("OwnerDeleteDeactivatesOwnerChildren", entityDef.OwnerDeleteDeactivatesOwnerChildren, BooleanType.Default);
            entityDefXml.SetValue("DeleteDeactivatesLinks", entityDef.DeleteDeactivatesLinks, BooleanType.Default);
            entityDefXml.SetValue("AppName", entityDef.AppName);
            entityDefXml.SetValue("AppLabel", entityDef.AppLabel);
            // Attributes are written whenever the list is non-null, even if it is empty. The list
            // blocks below are skipped when they are empty.
            if (entityDef.Attributes != null) {
                XElement attributesXml = _entityDefAttributeListLoader.CreateXml(entityDef.Attributes);
                entityDefXml.Add(attributesXml);
            }
            // Only the Name of each parent is written, as Ref, which mirrors how parents were
            // read. A parent that came from the single ParentEntityDef value is written back out
            // in the ParentEntityDefs list form.
            if (entityDef.ParentEntityDefs != null && entityDef.ParentEntityDefs.Count > 0) {
                XElement parentEntityDefsXml = new XElement("ParentEntityDefs");
                foreach (EntityDef parentEntityDef in entityDef.ParentEntityDefs) {
                    XElement parentEntityDefXml = new XElement("EntityDef");
                    parentEntityDefXml.SetValue("Ref", parentEntityDef.Name);
                    parentEntityDefsXml.Add(parentEntityDefXml);
                }
                entityDefXml.Add(parentEntityDefsXml);
            }
            if (entityDef.Permissions != null && entityDef.Permissions.Count > 0) {
                XElement permissionsXml = new XElement("Permissions");
                foreach (Permission perm in entityDef.Permissions) {
                    permissionsXml.Add(_permissionLoader.CreateXml(perm, "Permission"));
                }
                entityDefXml.Add(permissionsXml);
            }
            // This call is unconditional. Whether anything is written for a missing script is
            // decided inside the script settings loader.
            _scriptSettingsLoader.CreateInParentXml(entityDefXml, "PlatformScript", entityDef.PlatformScript);
            if (entityDef.PlatformHooks != null && entityDef.PlatformHooks.Count > 0) {
                entityDefXml.Add(_platformHookLoader.CreateListXml(entityDef.PlatformHooks, "PlatformHooks"));
            }
            if (entityDef.Tokens != null && entityDef.Tokens.Count > 0) {
                entityDefXml.Add(_tokenLoader.CreateListXml(entityDef.Tokens, "EntityDefTokens"));
            }
            // Each invalidation name becomes its own Invalidation element with an AttributeName
            // value, the shape the read loop expects.
            if (entityDef.Invalidations != null && entityDef.Invalidations.Count > 0) {
                XElement invalidationsXml = new XElement("Invalidations");
                foreach (string propName in entityDef.Invalidations) {
                    XElement invalidationXml = new XElement("Invalidation");
                    invalidationXml.SetValue("AttributeName", propName);
                    invalidationsXml.Add(invalidationXml);
                }
                entityDefXml.Add(invalidationsXml);
            }
            // Each property block is added only when its object exists, so a definition read
            // without that EntityDef.* element writes none back.
            if (entityDef.Options != null) {
                XElement optionsXml = entityDef.Options.Properties.CreateXml();
                entityDefXml.Add(optionsXml);
            }
            if (entityDef.Expressions != null) {
                XElement exprXml = entityDef.Expressions.Properties.CreateXml("EntityDef");
                entityDefXml.Add(exprXml);
            }
            if (entityDef.Copy != null) {
                XElement copyXml = entityDef.Copy.Properties.CreateXml("EntityDef");
                entityDefXml.Add(copyXml);
            }
            if (entityDef.Behaviors != null) {
                XElement behaviorsXml = entityDef.Behaviors.Properties.CreateXml("EntityDef");
                entityDefXml.Add(behaviorsXml);
            }
        }
    }
}
