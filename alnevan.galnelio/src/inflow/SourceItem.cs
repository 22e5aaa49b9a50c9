using alnevan.galnelio.entity;

namespace alnevan.galnelio.inflow
{
    /// <summary>
    ///     Each entity (plus attributes) to be inflowed is defined using <see cref="SourceItem"/>.
    /// </summary>
    public class SourceItem
    {
        #region > Class Properties <
        /// <summary>
        ///     Identify this source item uniquely.
        /// </summary>
        public string Key { get; set; }
        /// <summary>
        ///     Parent entities relate to source items through their keys. A structure instance (either the source item, or an existing structure instance) is the parent of a structure instance line (either the source item or an existing structure instance line).
        /// </summary>
        public string ParentKey { get; set; }
        /// <summary>
        ///     A source item may have an optional existing entity "id". The id of each source item identifies any existing data that represents the source item.
        /// </summary>
        public long Id { get; set; }
        /// <summary>
        ///     Each source item may reference its parent via the parent id. This property is not persisted.
        /// </summary>
        public long ParentId { get; set; }
        /// <summary>
        ///     Each source item represents an entity.
        /// </summary>
        public Entity Entity { get; set; }
        /// <summary>
        /// Worked out each time it is read, so it follows later changes to Id and Key.
        /// </summary>
        public SourceItemResolution Resolution { get { return SourceItem.Resolve(this); } }
        public SourceItemResolution ParentResolution { get { return SourceItem.ResolveParent(this); } }

        /// <summary>
        /// An Id above zero wins over the key; zero or a negative Id counts as no id. For example
        /// Id 42 with Key "A" gives ById, Id 0 with Key "A" gives ByKey, and Id 0 with an empty Key
        /// gives None.
        /// </summary>
        public static SourceItemResolution Resolve(SourceItem sourceItem)
        {
            // The starting value is always replaced by one of the three branches below.
            SourceItemResolution sourceItemResolution = SourceItemResolution.ByKey;
            if (sourceItem.Id > 0) sourceItemResolution = SourceItemResolution.ById;
            else if (!string.IsNullOrEmpty(sourceItem.Key)) sourceItemResolution = SourceItemResolution.ByKey;
            else sourceItemResolution = SourceItemResolution.None;
            return sourceItemResolution;
        }

        /// <summary>
        /// Same order as Resolve, applied to the parent: a positive ParentId first, then a
        /// non-empty ParentKey, otherwise None.
        /// </summary>
        public static SourceItemResolution ResolveParent(SourceItem sourceItem)
        {
            SourceItemResolution sourceItemResolution = SourceItemResolution.ByKey;
            if (sourceItem.ParentId > 0) sourceItemResolution = SourceItemResolution.ById;
            else if (!string.IsNullOrEmpty(sourceItem.ParentKey)) sourceItemResolution = SourceItemResolution.ByKey;
            else sourceItemResolution = SourceItemResolution.None;
            return sourceItemResolution;
        }

        /// <summary>
        /// Starts with a new empty Entity so Entity is not null.
        /// </summary>
        public SourceItem() { Entity = new Entity(); }
        /// <summary>
        /// The entity is stored as given and is not copied; a null entity stays null.
        /// </summary>
        public SourceItem(string key, string parentKey, long id, long parentId, Entity entity) { this.Key = key; this.ParentKey = parentKey; this.Id = id; this.ParentId = parentId; this.Entity = entity; }
        #endregion

    }
}
