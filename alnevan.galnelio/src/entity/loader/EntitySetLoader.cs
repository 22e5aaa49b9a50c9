/*
 * Converts EntitySet objects to and from XML in one of two forms. Unless the current
 * ServiceOptionsScope disables packing, the whole set is written as Pack and Strings Base64 text
 * produced by EntityPacker. Reading uses that form whenever both values are present. Otherwise the
 * entities and removed entities are written as nested Entity elements through EntityLoader inside
 * one EntityLoadScope, so an entity that occurs more than once is written in full only once.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.threading;
using alnevan.galnelio.utility;
using alnevan.galnelio.service;
using alnevan.galnelio;
using alnevan.galnelio.entity.loader.pack;

namespace alnevan.galnelio.entity.loader
{
    public class EntitySetLoader : LoaderBase<EntitySet>
    {
        public IEnumerable<EntityDef> EntityDefs { get; protected set; }

        public EntitySetLoader() : this(null)
        {
        }

        public EntitySetLoader(SessionInstance session)
            : base("EntitySet", "EntitySets", session)
        {
            this.Session = session;
        }

        /// <summary>
        /// Unlike the other constructors, this one passes no session to the base constructor and
        /// sets Session afterwards.
        /// </summary>
        public EntitySetLoader(IEnumerable<EntityDef> entityDefs, SessionInstance session)
            : base("EntitySet", "EntitySets")
        {
            this.EntityDefs = entityDefs;
            this.Session = session;
        }

        protected override void createFromXml(XElement entitySetXml, EntitySet entitySet)
        {
            entitySet.Name = entitySetXml.GetString("Name");
            entitySet.PartitionName = entitySetXml.GetString("PartitionName");
            entitySet.DefaultPartitionId = entitySetXml.TryGetLong("DefaultPartitionId");
            entitySet.DeploymentType = entitySetXml.GetEnum("DeploymentType", EntitySetDeploymentType.Default);

            // Packing is used when no ServiceOptionsScope is active or its options leave packing
            // enabled. Even then, a missing or empty Pack or Strings value falls through to the
            // element form below.
            if( ThreadContext<alnevan.galnelio.service.ServiceOptionsScope>.Current == null || !ThreadContext<alnevan.galnelio.service.ServiceOptionsScope>.Current.ServiceOptions.DisablePacking) { 
                var packString = entitySetXml.GetString("Pack");
                if (!string.IsNullOrEmpty(packString)) {
                    var stringsString = entitySetXml.GetString("Strings");
                    if (!string.IsNullOrEmpty(stringsString)) {
                        var pack = Base64.Decode(packString);
                        var strings = Base64.Decode(stringsString);
                        var entitySet2 = EntityPacker.Unpack(pack, strings);
                        // Returning here skips the Entities and Remove elements entirely, so the
                        // packed data is the only source of entities in this form.
                        entitySet.CopyReferencesFrom(entitySet2);
                        return;
                    }
                }
            }

            // One scope covers both lists, and Entities is read before Remove in the same order
            // the writer uses. A removed entity that also appears in Entities therefore arrives as
            // a reference and resolves to the same instance.
            using (var scope = new EntityLoadScope()) {
                var entityLoader = new EntityLoader(this.Session);
                var entiesXml = entitySetXml.Element("Entities");
                if (entiesXml != null) {
                    entitySet.DataSourceName = entiesXml.GetString("DataSource");
                    entitySet.Page = entiesXml.GetLong("Page");
                    entitySet.PageSize = entiesXml.GetLong("PageSize");
                    entitySet.PageRecords = entiesXml.GetLong("PageRecords");
                    entitySet.TotalRecords = entiesXml.GetLong("TotalRecords");
                    entitySet.ExecutionTimestamp = entiesXml.GetLong("ExecutionTimestamp");
                    foreach (var entityXml in entiesXml.Elements("Entity")) {
                        var entity = entityLoader.CreateFromXml(entityXml);
                        // An entity without a ClientId gets a new GUID string when its key id is
                        // 0, or the key's string form otherwise. Removed entities are not given
                        // one.
                        if (string.IsNullOrEmpty(entity.ClientId)) entity.ClientId = entity.Key.Id == 0 ? Guid.NewGuid().ToString() : entity.Key.ToString();
                        entitySet.Entities.Add(entity);
                    }
                }

                var removedXml = entitySetXml.Element("Remove");
                if (removedXml != null) {
                    foreach (var entityXml in removedXml.Elements("Entity")) {
                        var entity = entityLoader.CreateFromXml(entityXml);
                        entitySet.Removed.Add(entity);
                    }
                }
            }
        }

        protected override void createXml(EntitySet entitySet, XElement entitySetXml)
        {
            entitySetXml.SetValue("Name", entitySet.Name ?? string.Empty);
            entitySetXml.SetValue("PartitionName", entitySet.PartitionName ?? string.Empty);
            entitySetXml.SetValue("DeploymentType", entitySet.DeploymentType);
            // Written only when set, matching the nullable value read back through TryGetLong.
            if (entitySet.DefaultPartitionId.HasValue) entitySetXml.SetValue("DefaultPartitionId", entitySet.DefaultPartitionId.Value, 0);

            if( ThreadContext<alnevan.galnelio.service.ServiceOptionsScope>.Current == null || !ThreadContext<alnevan.galnelio.service.ServiceOptionsScope>.Current.ServiceOptions.DisablePacking) {
                byte[] pack;
                byte[] strings;
                // In the packed form no Entities, Remove or paging elements are written, so a
                // reader gets only what the pack holds.
                EntityPacker.Pack(entitySet, out pack, out strings);
                var packString = Base64.Encode(pack);
                var stringsString = Base64.Encode(strings);

                entitySetXml.SetValue("Pack", packString);
                entitySetXml.SetValue("Strings", stringsString);

                return;
            }

            using (var loadScope = new EntityLoadScope()) {
                var entityLoader = new EntityLoader(this.Session);
                // The Entities element, along with its paging values, is written only when there
                // is at least one entity.
                if (entitySet.Entities.Count > 0) {
                    var entitiesXml = new XElement("Entities");

                    entitiesXml.SetValue("DataSource", entitySet.DataSourceName ?? string.Empty);
                    entitiesXml.SetValue("Page", entitySet.Page, 0);
                    entitiesXml.SetValue("PageSize", entitySet.PageSize, 0);
                    entitiesXml.SetValue("PageRecords", entitySet.PageRecords, 0);
                    entitiesXml.SetValue("TotalRecords", entitySet.TotalRecords, 0);
                    entitiesXml.SetValue("ExecutionTimestamp", entitySet.ExecutionTimestamp, 0);
                    foreach (var entity in entitySet.Entities) {
                        entitiesXml.Add(entityLoader.CreateXml(entity));
                    }

                    entitySetXml.Add(entitiesXml);
                }

                // Removed entities are written after Entities, through the same loader and scope.
                // An entity already written above therefore becomes a short ReferenceId element
                // here.
                if (entitySet.Removed.Count > 0) {
                    var removedXml = new XElement("Remove");
                    foreach (var entity in entitySet.Removed) {
                        var xml = entityLoader.CreateXml(entity);
                        removedXml.Add(xml);
                    }

                    entitySetXml.Add(removedXml);
                }
            }
        }
    }
}
