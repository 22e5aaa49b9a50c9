/*
 * Three loaders turn entity flow definitions to and from XML, and each extends the app resource
 * loader and calls its base first. EntityFlowLoader handles the flow itself and delegates nested
 * parts: reference settings to EntityFlowReferenceSettingsLoader, Where conditions to
 * ConditionalLoader, mappings to EntityFlowMappingLoader, and post actions to a property
 * collection. EntityFlowMappingLoader in turn hands each mapping's items to
 * EntityFlowMappingItemLoader. A flow therefore nests as a Mappings wrapper, then each mapping,
 * then that mapping's MappingItems wrapper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.appresource;
using alnevan.galnelio.property;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.entityflow.loader
{
    public class EntityFlowLoader : AppResourceLoaderBase<EntityFlow>
    {
        public EntityFlowLoader() : base("EntityFlow", "EntityFlows") { }

        protected override void createFromXml(XElement entityFlowXml, EntityFlow entityFlow)
        {
            base.createFromXml(entityFlowXml, entityFlow);

            entityFlow.Name = entityFlowXml.GetString("Name");
            entityFlow.SourceEntityDef = entityFlowXml.GetString("SourceEntityDef");

            entityFlow.TargetEntityDef = entityFlowXml.GetString("TargetEntityDef");
            entityFlow.TargetAppGroup = entityFlowXml.GetString("TargetAppGroup");
            entityFlow.TargetView = entityFlowXml.GetString("TargetView");
            entityFlow.TargetWorkflow = entityFlowXml.GetString("TargetWorkflow");
            entityFlow.SourceView = entityFlowXml.GetString("SourceView");

            entityFlow.ExistingItemsDataSource = entityFlowXml.GetString("ExistingItemsDataSource");
            // A missing Disabled value reads as false, so a flow is enabled unless it is marked
            // otherwise.
            entityFlow.Disabled = entityFlowXml.GetBool("Disabled", false);

            var entityFlowReferenceSettingsElement = entityFlowXml.Element("EntityFlowReferenceSettings");
            if (entityFlowReferenceSettingsElement != null)
            {
                entityFlow.ReferenceLinkingSettings = new EntityFlowReferenceSettingsLoader().CreateFromXml(entityFlowReferenceSettingsElement);
            }

            var whereElement = entityFlowXml.Element("Where");
            if (whereElement != null)
            {
                // Where is read as a list of conditions built from the Where element's contents.
                entityFlow.Where = new alnevan.galnelio.condition.loader.ConditionalLoader().CreateListFromXml(whereElement);
            }

            var mappingsElement = entityFlowXml.Element("Mappings");
            if (mappingsElement != null)
            {
                entityFlow.Mappings = new EntityFlowMappingLoader().CreateListFromXml(mappingsElement).ToList();
            }

            // Post actions sit in an element named EntityFlow.PostActions, and their properties
            // are wrapped under the name PostActions before becoming a directive collection.
            var postActionsElement = entityFlowXml.Element("EntityFlow.PostActions");
            if (postActionsElement != null)
            {
                var properties = new PropertyCollection(postActionsElement, "PostActions");
                entityFlow.PostActions = new EntityFlowActionDirectiveCollection(properties);
            }
        }

        protected override void createXml(EntityFlow entityFlow, XElement entityFlowXml)
        {
            base.createXml(entityFlow, entityFlowXml);

            entityFlowXml.SetValue("Name", entityFlow.Name, null);
            entityFlowXml.SetValue("SourceEntityDef", entityFlow.SourceEntityDef, null);

            entityFlowXml.SetValue("TargetEntityDef", entityFlow.TargetEntityDef, null);
            entityFlowXml.SetValue("TargetAppGroup", entityFlow.TargetAppGroup, null);
            entityFlowXml.SetValue("TargetView", entityFlow.TargetView, null);
            entityFlowXml.SetValue("TargetWorkflow", entityFlow.TargetWorkflow, null);
            entityFlowXml.SetValue("SourceView", entityFlow.SourceView, null);

            entityFlowXml.SetValue("ExistingItemsDataSource", entityFlow.ExistingItemsDataSource, null);
            entityFlowXml.SetValue("Disabled", entityFlow.Disabled, false);

            // Each optional part is written only when non-null; Where and Mappings are written
            // even when their lists are empty, unlike post actions.
            if (entityFlow.ReferenceLinkingSettings != null)
            {
                var entityFlowReferenceSettingsLoader = new EntityFlowReferenceSettingsLoader();
                entityFlowXml.Add(entityFlowReferenceSettingsLoader.CreateXml(entityFlow.ReferenceLinkingSettings, "EntityFlowReferenceSettings"));
            }

            if (entityFlow.Where != null)
            {
                var conditionalLoader = new alnevan.galnelio.condition.loader.ConditionalLoader();
                entityFlowXml.Add(conditionalLoader.CreateXmlFromList(entityFlow.Where, "Where"));
            }

            if (entityFlow.Mappings != null)
            {
                var entityFlowMappingLoader = new EntityFlowMappingLoader();
                entityFlowXml.Add(entityFlowMappingLoader.CreateListXml(entityFlow.Mappings, "Mappings"));
            }

            // An empty post action collection writes nothing, so reading back leaves PostActions
            // as a new EntityFlow sets it.
            if (entityFlow.PostActions != null && entityFlow.PostActions.Count() > 0)
            {
                // The properties are written with EntityFlow as their prefix, and the reader looks
                // for an element named EntityFlow.PostActions.
                var postActionsElement = entityFlow.PostActions.Properties.CreateXml("EntityFlow");
                entityFlowXml.Add(postActionsElement);
            }
        }
    }

    public class EntityFlowMappingItemLoader : AppResourceLoaderBase<EntityFlowMappingItem>
    {
        public EntityFlowMappingItemLoader() : base("MappingItem", "MappingItems") { }

        protected override void createFromXml(XElement entityFlowMappingItemXml, EntityFlowMappingItem entityFlowMappingItem)
        {
            base.createFromXml(entityFlowMappingItemXml, entityFlowMappingItem);
            // Beyond the base fields, a mapping item carries only its Transform string.
            entityFlowMappingItem.Transform = entityFlowMappingItemXml.GetString("Transform");
        }

        protected override void createXml(EntityFlowMappingItem entityFlowMappingItem, XElement entityFlowMappingItemXml)
        {
            base.createXml(entityFlowMappingItem, entityFlowMappingItemXml);
            entityFlowMappingItemXml.SetValue("Transform", entityFlowMappingItem.Transform, null);
        }
    }

    public class EntityFlowMappingLoader : AppResourceLoaderBase<EntityFlowMapping>
    {
        public EntityFlowMappingLoader() : base("Mapping", "Mappings") { }

        protected override void createFromXml(XElement entityFlowMappingXml, EntityFlowMapping entityFlowMapping)
        {
            base.createFromXml(entityFlowMappingXml, entityFlowMapping);

            entityFlowMapping.Name = entityFlowMappingXml.GetString("Name");
            // A missing MappingType reads as EntityFlowMappingType.Default, which is also the
            // default passed when writing.
            entityFlowMapping.MappingType = entityFlowMappingXml.GetEnum("MappingType", EntityFlowMappingType.Default);

            var mappingItemsXml = entityFlowMappingXml.Element("MappingItems");
            if (mappingItemsXml != null)
            {
                // AddRange appends to the mapping's existing MappingItems list, so that list must
                // already exist on a new EntityFlowMapping; any items already in it are kept.
                entityFlowMapping.MappingItems.AddRange(new EntityFlowMappingItemLoader().CreateListFromXml(mappingItemsXml));
            }
        }

        protected override void createXml(EntityFlowMapping entityFlowMapping, XElement entityFlowMappingXml)
        {
            base.createXml(entityFlowMapping, entityFlowMappingXml);

            entityFlowMappingXml.SetValue("Name", entityFlowMapping.Name, null);
            entityFlowMappingXml.SetValue("MappingType", entityFlowMapping.MappingType, EntityFlowMappingType.Default);

            if (entityFlowMapping.MappingItems != null)
            {
                var entityFlowMappingItemLoader = new EntityFlowMappingItemLoader();
                entityFlowMappingXml.Add(entityFlowMappingItemLoader.CreateListXml(entityFlowMapping.MappingItems, "MappingItems"));
            }
        }
    }
}
