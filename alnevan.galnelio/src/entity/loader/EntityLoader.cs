/*
 * Converts Entity objects to and from XML, and EntityLoadScope lets one serialization pass write
 * each entity in full only once. Inside an active scope, CreateXml gives each newly written entity
 * a ReferenceId counting up from 1. Any later occurrence of the same entity is written as an
 * element holding only that id. CreateFromXml registers each entity it reads that has a positive
 * ReferenceId, and returns that registered instance when the id comes back. Key, attributes,
 * workflow contexts and search results are handled by their own loaders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;
using alnevan.galnelio.workflow;
using alnevan.galnelio.entity.data.searchresult.loader;

namespace alnevan.galnelio.entity.loader
{
    public class EntityLoader : LoaderBase<Entity>
    {
        /// <summary>
        /// Built once with the loader's session and reused for every Attributes element, both when
        /// reading and when writing.
        /// </summary>
        protected EntityAttributeLoader _attributeLoader;

        public EntityLoader() : this(null)
        {
        }

        public EntityLoader(SessionInstance session) : base("Entity", "Entities", session)
        {
            _attributeLoader = new EntityAttributeLoader(session);
        }

        /// <summary>
        /// Scalar fields are read first. The load scope is consulted before any child collection,
        /// so a short reference element resolves to the earlier instance and the rest of the method
        /// is skipped for it.
        /// </summary>
        public override Entity CreateFromXml(XElement appResourceXml)
        {
            var entityXml = appResourceXml;

            var entityDef = entityXml.GetString("EntityDef");
            var clientId = entityXml.GetString("ClientId");

            EntityKey key = null;
            var keyElement = entityXml.Element("Key");
            if (keyElement != null) {
                key = new EntityKeyLoader().CreateFromXml(keyElement);
            }

            // A missing Key element, or a null result from the key loader, leaves the entity with
            // an empty EntityKey rather than null. Later code such as entity.Key.Id depends on
            // this.
            if (key == null) {
                key = new EntityKey();
            }

            var entity = new Entity(entityDef, key, clientId);
            entity.Label = entityXml.GetString("Label");
            entity.EntityDef = entityDef;
            entity.EntityDefLabel = entityXml.GetString("EntityDefLabel");
            entity.ClientId = clientId;
            entity.TransformIdentifier = entityXml.GetString("TransformIdentifier");
            entity.PartitionClientId = entityXml.GetString("PartitionClientId");
            entity.ReferenceId = entityXml.GetInt("ReferenceId");
            entity.EntityType = EnumHelper<EntityType>.Parse(entityXml.GetString("EntityType"));
            entity.Deleted = entityXml.GetBool("Deleted", false);
            entity.HubPath(entityXml.GetString("HubPath"));
            long id;
            if (long.TryParse(entityXml.GetString("CurrencyRateId"), out id)) entity.CurrencyRateId(id);

            // Registration happens before attributes, workflow contexts and search results are
            // read. Any later element in the same scope with this ReferenceId therefore resolves
            // to this instance, even while it is still being filled. Entities with ReferenceId 0
            // are never registered.
            if (EntityLoadScope.Current != null) {
                // this part tries to prevent circular references
                if (EntityLoadScope.Current.HaveReferenceToEntity(entity)) {
                    // The element read here is the short form written by CreateXml, so the fields
                    // just read from it are dropped in favour of the instance registered earlier.
                    return EntityLoadScope.Current.GetReferenceToEntity(entity);
                }
                else {
                    EntityLoadScope.Current.AddIfReferenced(entity);
                }
            }

            entity.SourceApp = entityXml.GetString("SourceApp");

            var externalRefXml = entityXml.Element("ExternalRefs");
            if( externalRefXml != null ) {
                foreach( var erXml in externalRefXml.Elements("ExternalRef") ) {
                    entity.ExternalRefs.Add(
                        new EntityExternalRef() {
                            AppId = erXml.GetString("AppId"),
                            Id = erXml.GetString("Id")
                        }
                    );
                }
            }
            var attributesXml = entityXml.Element("Attributes");
            if (attributesXml != null) {
                foreach (var attribute in _attributeLoader.CreateListFromXml(attributesXml)) {
                    entity.AddAttribute(attribute);
                }

                foreach (var attribute in entity.Attributes)
                {
                    // Only entities with a positive Key.Id take contexts from attributes. A
                    // matching attribute's value must be an XElement, or the cast throws.
                    if (attribute.Value != null && entity.Key.Id > 0 && attribute.Name.GetObjectNameFromCompositeName() == "WorkflowContext")
                    {
                        var loader = new alnevan.galnelio.workflow.loader.WorkflowContextLoader();
                        entity.WorkflowContexts.Add(loader.CreateFromXml((XElement)attribute.Value));
                    }
                }
            }

            var workflowElement = entityXml.Element("WorkflowContexts");
            if (workflowElement != null && workflowElement.HasElements)
            {
                var workflowLoader = new alnevan.galnelio.workflow.loader.WorkflowContextLoader();
                // Assigning a new list replaces any contexts collected from WorkflowContext
                // attributes above. An empty WorkflowContexts element leaves those contexts in
                // place.
                entity.WorkflowContexts = workflowLoader.CreateListFromXml(workflowElement);
            }

            var searchResultsElement = entityXml.Element("SearchResult");
            if (searchResultsElement != null)
            {
                var loader = new SearchResultLoader();
                var searchResults = loader.CreateFromXml(searchResultsElement);
                entity.SearchResults = searchResults;
            }

            return entity;
        }

        /// <summary>
        /// Writing A, B, A inside one scope gives full A with ReferenceId 1, full B with 2, then an
        /// element holding only ReferenceId 1. Without a scope, every call writes the full element.
        /// </summary>
        public override XElement CreateXml(Entity entity)
        {
            if (EntityLoadScope.Current != null)
            {
                if (EntityLoadScope.Current.HaveReferenceId(entity))
                {
                    var referenceId = EntityLoadScope.Current.GetReferenceId(entity);
                    var referenceXml = new XElement(SingularXmlName);
                    referenceXml.SetValue("ReferenceId", referenceId);
                    return referenceXml;
                }
                else
                {
                    // The id is set on the entity before its fields are written, so the full
                    // element carries the ReferenceId that later short elements point to.
                    EntityLoadScope.Current.CreateReferenceId(entity);
                }
            }

            return base.CreateXml(entity);
        }

        /// <summary>
        /// Left empty because the CreateFromXml override reads every field itself.
        /// </summary>
        protected override void createFromXml(XElement entityXml, Entity entity)
        {
        }

        protected override void createXml(Entity entity, XElement entityXml)
        {
            entityXml.SetValue("Label", entity.Label);
            entityXml.SetValue("EntityDef", entity.EntityDef);
            entityXml.SetValue("EntityDefLabel", entity.EntityDefLabel);
            entityXml.SetValue("EntityType", entity.EntityType);
            entityXml.SetValue("SourceApp", entity.SourceApp);
            entityXml.SetValue("Deleted", entity.Deleted, false);
            entityXml.SetValue("HubPath", entity.HubPath());
            entityXml.SetValue("CurrencyRateId", entity.CurrencyRateId());

            // These three are written only when non-empty. On reading, EntitySetLoader fills a
            // missing ClientId from the key or from a new GUID.
            if (!string.IsNullOrEmpty(entity.ClientId)) entityXml.SetValue("ClientId", entity.ClientId);
            if (!string.IsNullOrEmpty(entity.TransformIdentifier)) entityXml.SetValue("TransformIdentifier", entity.TransformIdentifier);
            if (!string.IsNullOrEmpty(entity.PartitionClientId)) entityXml.SetValue("PartitionClientId", entity.PartitionClientId);

            // reference
            if (entity.ReferenceId > 0) {
                // Zero means no scope gave the entity an id, so nothing is written and a reader
                // will not register it.
                entityXml.SetValue("ReferenceId", entity.ReferenceId);
            }

            var keyXml = new EntityKeyLoader().CreateXml(entity.Key);
            entityXml.Add(keyXml);

            if (entity.WorkflowContexts != null && entity.WorkflowContexts.Any())
            {
                var workflowLoader = new alnevan.galnelio.workflow.loader.WorkflowContextLoader();
                entityXml.Add(workflowLoader.CreateListXml(entity.WorkflowContexts));
            }

            if (entity.Attributes != null && entity.Attributes.Any()) {
                entityXml.Add(_attributeLoader.CreateListXml(entity.Attributes, "Attributes", "Attribute"));
            }

            if( entity.ExternalRefs.Count > 0 ) {
                var externalRefsXml = new XElement("ExternalRefs");
                foreach( var externalRef in entity.ExternalRefs ) {
                    externalRefsXml.Add(new XElement("ExternalRef", 
                        new XAttribute("AppId", externalRef.AppId),
                        new XAttribute("Id", externalRef.Id)
                    ));
                }
                entityXml.Add(externalRefsXml);
            }

            if (entity.SearchResults != null)
            {
                var loader = new SearchResultLoader();
                entityXml.Add(loader.CreateXml(entity.SearchResults));
            }
        }
    }

    /// <summary>
    /// Tracks the entities written or read during one serialization pass on the current thread.
    /// Writing uses the entity-to-id map and reading uses the id-to-entity map. Constructing a
    /// scope makes it Current and remembers the previous one. Disposing restores the previous scope
    /// and clears both maps only when no outer scope remains.
    /// </summary>
    public class EntityLoadScope : IDisposable
    {
        private bool disposed = false;

        [ThreadStatic]
        private static IDictionary<Entity, int> _entityToReference;

        [ThreadStatic]
        private static IDictionary<int, Entity> _referenceToEntity;

        [ThreadStatic]
        private static EntityLoadScope _current;
        public static EntityLoadScope Current { get { return _current; } }

        private EntityLoadScope _previous;

        public EntityLoadScope()
        {
            _previous = _current;
            _current = this;

            // Only the outermost scope creates the maps and inner scopes reuse them, so ids keep
            // counting across nested scopes.
            if( _entityToReference == null ) {
                _entityToReference = new Dictionary<Entity, int>();
            }

            if( _referenceToEntity == null ) {
                _referenceToEntity = new Dictionary<int, Entity>();
            }
            
        }

        public void Dispose()
        {
            if (!this.disposed)
            {
                _current = _previous;
                if( _current == null ) {
                    _referenceToEntity.Clear();
                    _referenceToEntity = null;

                    _entityToReference.Clear();
                    _entityToReference = null;
                }

                this.disposed = true;
                GC.SuppressFinalize(this);
                
            }
        }

        public bool HaveReferenceToEntity(Entity entity)
        {
            return entity.ReferenceId > 0 && _referenceToEntity.ContainsKey(entity.ReferenceId);
        }

        public Entity GetReferenceToEntity(Entity entity)
        {
            if (!HaveReferenceToEntity(entity))
            {
                throw new ArgumentException("no reference entity found for entity");
            }

            return _referenceToEntity[entity.ReferenceId];
        }

        public void AddIfReferenced(Entity entity)
        {
            if( entity.ReferenceId > 0 ) {
                // Dictionary.Add throws on a duplicate id. CreateFromXml avoids this by calling
                // HaveReferenceToEntity first.
                _referenceToEntity.Add(entity.ReferenceId, entity);
            }
        }

        public bool HaveReferenceId(Entity entity)
        {
            return _entityToReference.ContainsKey(entity);
        }

        public int GetReferenceId(Entity entity)
        {
            if (!HaveReferenceId(entity))
            {
                throw new ArgumentException("no entity to reference");
            }

            return _entityToReference[entity];
        }

        public void CreateReferenceId(Entity entity)
        {
            // Ids are the map size plus one, so they run 1, 2, 3 in write order and are never 0,
            // the value treated as unreferenced. The entity keeps this ReferenceId after the scope
            // ends.
            var nextId = _entityToReference.Count + 1;
            entity.ReferenceId = nextId;
            _entityToReference.Add(entity, nextId);
        }
    }
}
