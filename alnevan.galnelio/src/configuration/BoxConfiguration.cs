/*
 * Holds the Box folder id, the sync account's domain key and id, and the enabled and installed
 * flags, under an entity key.
 */
using alnevan.galnelio.entity;

namespace alnevan.galnelio.configuration
{
    /// <summary>
    /// Box synchronisation settings of a partition.
    /// </summary>
    public class BoxConfiguration
    {
        public EntityKey Key { get; set; }

        public string BoxFolderId { get; set; }

        public string BoxSyncAccountDomainKey { get; set; }

        public long BoxSyncAccountId { get; set; }

        public bool BoxSyncEnabled { get; set; }

        public bool IsBoxInstalled { get; set; }

        public BoxConfiguration()
        {
            // Key starts as a new EntityKey, so it is never null after construction.
            Key = new EntityKey();
        }
    }
}
