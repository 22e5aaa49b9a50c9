using System.Collections.Generic;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.inflow
{
    /// <summary>
    ///     When the inflow is complete, the <see cref="alnevan.galnelio.inflow.Inflow"/> will maintain a <see cref="WorkingSet"/> of the entities created and updated by the inflow.
    /// </summary>
    public class WorkingSet
    {
        #region > Class Methods <
        /// <summary>
        ///     Named of the working set, as defined in the inflow def operation.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Three lookups over the same entities, by source key, by id, and by entity for the extra
        /// entry details.
        /// </summary>
        Dictionary<string, Entity> _entitiesByKey;
        Dictionary<long, Entity> _entitiesById;
        Dictionary<Entity, WorkingSetEntry> _workingSetInfoByEntity;
        /// <summary>
        ///     A dictionary of entities, keyed by the key of the source.
        /// </summary>
        public Dictionary<string, Entity> EntitiesByKey { get { return this._entitiesByKey; } set { this._entitiesByKey = value; } }
        /// <summary>
        ///     A dictionary of entities, keyed by id.
        /// </summary>
        public Dictionary<long, Entity> EntitiesById { get { return this._entitiesById; } set { this._entitiesById = value; } }
        /// <summary>
        ///     A dictionary of additional information about the entities in the working set.
        /// </summary>
        public Dictionary<Entity, WorkingSetEntry> WorkingSetInfoByEntity { get { return this._workingSetInfoByEntity; } set { this._workingSetInfoByEntity = value; } }
        /// <summary>
        ///     Quickly look up an entity in the working set by its key.
        /// </summary>
        public bool TryGetByKey(string key, out Entity entity) { return EntitiesByKey.TryGetValue(key, out entity); }
        /// <summary>
        ///     Quickly look up an entity in the working set by its id.
        /// </summary>
        public bool TryGetById(long id, out Entity entity) { return EntitiesById.TryGetValue(id, out entity); }
        /// <summary>
        ///     Add a new entity to the working set.
        /// </summary>
        public void AddEntry(string sourceName, SourceItem sourceItem, Entity entity)
        {
            // Only the first entity added for a key is kept; later entries with the same key are
            // left out of this lookup without an error. Empty or null keys are never indexed.
            if (!string.IsNullOrEmpty(sourceItem.Key) && EntitiesByKey.ContainsKey(sourceItem.Key) == false)
                EntitiesByKey.Add(sourceItem.Key, entity);
            // Only positive ids are indexed, and as with keys the first entity added for an id is
            // kept.
            if (sourceItem.Id > 0 && EntitiesById.ContainsKey(sourceItem.Id) == false)
                EntitiesById.Add(sourceItem.Id, entity);
            // Stores the source item's own Id and the entity's key id separately, so both the
            // source side and the stored side can be traced later.
            WorkingSetEntry workingSetEntry = new WorkingSetEntry(sourceName, sourceItem.Key, sourceItem.ParentKey, sourceItem.Id, entity.Key.Id, sourceItem.ParentId);
            // Unlike the two lookups above, this Add throws if the same entity is added twice.
            WorkingSetInfoByEntity.Add(entity, workingSetEntry);
        }
        /// <summary>
        /// All three dictionaries are created here; TryGetByKey, TryGetById and AddEntry depend on
        /// them being non-null.
        /// </summary>
        public WorkingSet()
        {
            this.EntitiesByKey = new Dictionary<string, Entity>();
            this.EntitiesById = new Dictionary<long, Entity>();
            this.WorkingSetInfoByEntity = new Dictionary<Entity, WorkingSetEntry>();
        }
        #endregion
    }
}
