using alnevan.galnelio.entity;

namespace alnevan.galnelio.inflow
{
    /// <summary>
    ///     A working set is a collection of <see cref="WorkingSetEntry"/> entities.
    /// </summary>
    public class WorkingSetEntry
    {
        #region > Class Properties <
        /// <summary>
        /// Key, ParentKey and ParentId are set only by the constructor; Id, EntityId and SourceName
        /// can still be changed later.
        /// </summary>
        public string Key { get; private set; }
        public long Id { get; set; }
        public string ParentKey { get; private set; }
        public long ParentId { get; private set; }
        public long EntityId { get; set; }
        public string SourceName { get; set; }
        /// <summary>
        /// The arguments are not in the same order as the properties: id comes after parentKey, and
        /// parentId is last.
        /// </summary>
        public WorkingSetEntry(string sourceName, string key, string parentKey, long id, long entityId, long parentId) { this.SourceName = sourceName; this.Key = key; this.ParentKey = parentKey; ParentId = parentId; this.Id = id; this.EntityId = entityId; }
        #endregion
    }

    /// <summary>
    ///     A working set item is another object that contains an entity and its source key.
    /// </summary>
    public class WorkingSetItem
    {
        #region > Class Methods <
        /// <summary>
        /// A plain holder that pairs an entity with its source key; it has no link to WorkingSet.
        /// </summary>
        public string SourceKey { get; set; }
        public Entity Entity { get; set; }
        public WorkingSetItem() { }
        #endregion
    }
}
