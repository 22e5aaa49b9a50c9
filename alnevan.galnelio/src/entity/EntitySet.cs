using System.Collections;
using System.Collections.Generic;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.loader;

namespace alnevan.galnelio.entity
{
    /// <summary>
    /// A page of entities returned by a data source or sent to a save, with the entities removed
    /// from it. Enumerating the set enumerates Entities.
    /// </summary>
    [Loader(typeof(EntitySetLoader))]
    public class EntitySet : IEnumerable<Entity>
    {
        private List<Entity> _entities = new List<Entity>();

        public string Name { get; set; }
        public string PartitionName { get; set; }
        public string DataSourceName { get; set; }
        public long? DefaultPartitionId { get; set; }
        public EntitySetDeploymentType DeploymentType { get; set; }
        public long Page { get; set; }
        public long PageSize { get; set; }
        public long PageRecords { get; set; }
        public long TotalRecords { get; set; }
        public long ExecutionTimestamp { get; set; }

        /// <summary>
        /// Never null: setting null leaves an empty list.
        /// </summary>
        public List<Entity> Entities
        {
            get { return _entities; }
            set { _entities = value ?? new List<Entity>(); }
        }

        public List<Entity> Removed { get; private set; }

        public EntitySet()
        {
            Removed = new List<Entity>();
        }

        public EntitySet(EntitySet entitySet, bool copyKeys)
            : this(entitySet, copyKeys, true, new Dictionary<Entity, Entity>())
        {
        }

        /// <summary>
        /// Deep copy that shares the source-to-copy map with the enclosing copy, so an entity met
        /// twice (or a reference back to a parent) maps to one copy.
        /// </summary>
        internal EntitySet(EntitySet entitySet, bool copyKeys, bool copyClientId, Dictionary<Entity, Entity> sourceToTargetInstanceMap)
            : this()
        {
            copyFrom(entitySet, copyKeys, copyClientId, sourceToTargetInstanceMap);
        }

        public void AddEntity(Entity entity)
        {
            Entities.Add(entity);
        }

        /// <summary>
        /// Replaces this set's fields and entity lists with copies of those of entitySet.
        /// </summary>
        public void CopyFrom(EntitySet entitySet, bool copyKeys, bool copyClientId)
        {
            Entities = new List<Entity>();
            Removed.Clear();
            copyFrom(entitySet, copyKeys, copyClientId, new Dictionary<Entity, Entity>());
        }

        /// <summary>
        /// Takes over the paging fields and the very entity lists of entitySet (no copy), as read
        /// from a packed set. Name, DefaultPartitionId and DeploymentType are not packed and keep
        /// their values; PartitionName is taken when the other set has one.
        /// </summary>
        public void CopyReferencesFrom(EntitySet entitySet)
        {
            if (!string.IsNullOrEmpty(entitySet.PartitionName))
            {
                PartitionName = entitySet.PartitionName;
            }

            DataSourceName = entitySet.DataSourceName;
            Page = entitySet.Page;
            PageSize = entitySet.PageSize;
            PageRecords = entitySet.PageRecords;
            TotalRecords = entitySet.TotalRecords;
            ExecutionTimestamp = entitySet.ExecutionTimestamp;
            Entities = entitySet.Entities;
            Removed = entitySet.Removed;
        }

        private void copyFrom(EntitySet entitySet, bool copyKeys, bool copyClientId, Dictionary<Entity, Entity> sourceToTargetInstanceMap)
        {
            Name = entitySet.Name;
            PartitionName = entitySet.PartitionName;
            DataSourceName = entitySet.DataSourceName;
            DefaultPartitionId = entitySet.DefaultPartitionId;
            DeploymentType = entitySet.DeploymentType;
            Page = entitySet.Page;
            PageSize = entitySet.PageSize;
            PageRecords = entitySet.PageRecords;
            TotalRecords = entitySet.TotalRecords;
            ExecutionTimestamp = entitySet.ExecutionTimestamp;

            foreach (var entity in entitySet.Entities)
            {
                Entities.Add(copyEntity(entity, copyKeys, copyClientId, sourceToTargetInstanceMap));
            }

            foreach (var entity in entitySet.Removed)
            {
                Removed.Add(copyEntity(entity, copyKeys, copyClientId, sourceToTargetInstanceMap));
            }
        }

        private static Entity copyEntity(Entity entity, bool copyKeys, bool copyClientId, Dictionary<Entity, Entity> sourceToTargetInstanceMap)
        {
            Entity copy;
            if (sourceToTargetInstanceMap.TryGetValue(entity, out copy))
            {
                return copy;
            }

            return new Entity(entity, copyKeys, copyClientId, sourceToTargetInstanceMap);
        }

        public IEnumerator<Entity> GetEnumerator()
        {
            return Entities.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
