/*
 * Describes an app resource, loaded through EntityFlowMappingLoader, that holds a mapping type and
 * a list of mapping items. The copy constructor gives the copy its own list and builds each item
 * through the item copy constructor, so the two mappings share neither the list nor its items.
 */
using System.Collections.Generic;

using System.Xml.Serialization;

using alnevan.galnelio.entity;
using alnevan.galnelio.app;
using alnevan.galnelio.entityflow.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.appresource;

namespace alnevan.galnelio.entityflow
{
    [Loader(typeof(EntityFlowMappingLoader))]
    public class EntityFlowMapping : AppResourceBase
    {
        private List<EntityFlowMappingItem> _mappingItems;
        private EntityFlowMappingType _mappingType;

        public List<EntityFlowMappingItem> MappingItems
        {
            get { return _mappingItems; }
            set { _mappingItems = value; }
        }

        public EntityFlowMappingType MappingType
        {
            get { return _mappingType; }
            set { _mappingType = value; }
        }

        public EntityFlowMapping(): base()
        {
            // Starts with an empty list so callers can Add at once; the setter can still store
            // null.
            MappingItems = new List<EntityFlowMappingItem>();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="entityFlowMapping">Original EntityFlowMapping to copy</param>
        public EntityFlowMapping(EntityFlowMapping entityFlowMapping) : base(entityFlowMapping)
        {
            Name            = entityFlowMapping.Name;
            MappingType     = entityFlowMapping.MappingType;

            MappingItems    = new List<EntityFlowMappingItem>();
            // Throws if the source's MappingItems was set to null; an empty list yields an empty
            // copy.
            foreach (EntityFlowMappingItem item in entityFlowMapping.MappingItems)
            {
                MappingItems.Add(new EntityFlowMappingItem(item));
            }
        }
    }
}
