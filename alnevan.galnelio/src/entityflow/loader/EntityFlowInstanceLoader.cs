/*
 * Reads and writes an EntityFlowInstance as XML on top of the shared app resource handling, which
 * the base call runs first in both directions. Scalar values are read by name. The entity
 * transform map becomes a property collection, the source entity flow goes through
 * EntityFlowLoader, and the two entity keys go through EntityKeyLoader. Each nested element is
 * optional on read and written only when its value is non-null, and because each is looked up by
 * name with Element, the write order need not match the read order.
 */
using System.Text;
using alnevan.galnelio.appresource;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.property;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.entityflow.loader
{
    public class EntityFlowInstanceLoader : AppResourceLoaderBase<EntityFlowInstance>
    {
        public EntityFlowInstanceLoader() : base("EntityFlowInstance", "EntityFlowInstances") { }

        protected override void createFromXml(System.Xml.Linq.XElement entityFlowInstanceXml, EntityFlowInstance entityFlowInstance)
        {
            base.createFromXml(entityFlowInstanceXml, entityFlowInstance);

            entityFlowInstance.Name = entityFlowInstanceXml.GetString("Name");
            entityFlowInstance.TargetApplication = entityFlowInstanceXml.GetString("TargetApplication");
            entityFlowInstance.TargetAppList = entityFlowInstanceXml.GetString("TargetAppList");
            entityFlowInstance.DomainShareId = entityFlowInstanceXml.GetString("DomainShareId");
            entityFlowInstance.EntityId = entityFlowInstanceXml.GetLong("EntityId");
            entityFlowInstance.TargetPartitionId = entityFlowInstanceXml.GetLong("TargetPartitionId");
            entityFlowInstance.ReturnNewEntity = entityFlowInstanceXml.GetBool("ReturnNewEntity");
            entityFlowInstance.ReferenceIds = entityFlowInstanceXml.GetString("ReferenceIds");
            entityFlowInstance.HubPath = entityFlowInstanceXml.GetString("HubPath");


            var entityTransformMapElement = entityFlowInstanceXml.Element("EntityTransformMap");
            if (entityTransformMapElement != null)
            {
                // The transform map element is wrapped with an empty name prefix and then handed
                // to EntityFlowEntityTransformResultCollection.
                var properties = new PropertyCollection(entityTransformMapElement, "");
                entityFlowInstance.EntityTransformMap = new EntityFlowEntityTransformResultCollection(properties);
            }

            var sourceEntityFlowElement = entityFlowInstanceXml.Element("SourceEntityFlow");
            if (sourceEntityFlowElement != null)
            {
                // The nested EntityFlow definition is read in full by EntityFlowLoader, including
                // its own mappings, conditions and post actions.
                entityFlowInstance.SourceEntityFlow = new EntityFlowLoader().CreateFromXml(sourceEntityFlowElement);
            }

            var entityKeyElement = entityFlowInstanceXml.Element("EntityKey");
            if (entityKeyElement != null)
            {
                // EntityKey and UpdateEntityKey are separate elements read by the same kind of
                // loader; either may be absent without affecting the other.
                entityFlowInstance.EntityKey = new alnevan.galnelio.entity.loader.EntityKeyLoader().CreateFromXml(entityKeyElement);
            }

            var updateEntityKeyElement = entityFlowInstanceXml.Element("UpdateEntityKey");
            if (updateEntityKeyElement != null)
            {
                entityFlowInstance.UpdateEntityKey = new alnevan.galnelio.entity.loader.EntityKeyLoader().CreateFromXml(updateEntityKeyElement);
            }
        }

        protected override void createXml(EntityFlowInstance entityFlowInstance, System.Xml.Linq.XElement entityFlowInstanceXml)
        {
            base.createXml(entityFlowInstance, entityFlowInstanceXml);

            entityFlowInstanceXml.SetValue("Name", entityFlowInstance.Name, null);
            entityFlowInstanceXml.SetValue("TargetApplication", entityFlowInstance.TargetApplication, null);
            entityFlowInstanceXml.SetValue("TargetAppList", entityFlowInstance.TargetAppList, null);
            entityFlowInstanceXml.SetValue("DomainShareId", entityFlowInstance.DomainShareId, null);
            entityFlowInstanceXml.SetValue("EntityId", entityFlowInstance.EntityId, 0);
            entityFlowInstanceXml.SetValue("TargetPartitionId", entityFlowInstance.TargetPartitionId, 0);
            entityFlowInstanceXml.SetValue("ReturnNewEntity", entityFlowInstance.ReturnNewEntity, false);
            entityFlowInstanceXml.SetValue("ReferenceIds", entityFlowInstance.ReferenceIds, null);
            entityFlowInstanceXml.SetValue("HubPath", entityFlowInstance.HubPath, null);

            if (entityFlowInstance.EntityTransformMap != null)
            {
                // The element's name comes from the collection's own CreateXml, called here with
                // no prefix, while the reader looks for an element named EntityTransformMap.
                var entityTransformMapElement = entityFlowInstance.EntityTransformMap.Properties.CreateXml();
                entityFlowInstanceXml.Add(entityTransformMapElement);
            }

            // One EntityKeyLoader writes both EntityKey and UpdateEntityKey, which are told apart
            // only by the element name passed in.
            var entityKeyLoader = new EntityKeyLoader();
            if (entityFlowInstance.EntityKey != null)
            {
                entityFlowInstanceXml.Add(entityKeyLoader.CreateXml(entityFlowInstance.EntityKey, "EntityKey"));
            }

            if (entityFlowInstance.SourceEntityFlow != null)
            {
                var entityFlowLoader = new EntityFlowLoader();
                entityFlowInstanceXml.Add(entityFlowLoader.CreateXml(entityFlowInstance.SourceEntityFlow, "SourceEntityFlow"));
            }

            if (entityFlowInstance.UpdateEntityKey != null)
            {
                entityFlowInstanceXml.Add(entityKeyLoader.CreateXml(entityFlowInstance.UpdateEntityKey, "UpdateEntityKey"));
            }
        }
    }
}
