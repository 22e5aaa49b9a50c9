namespace alnevan.galnelio.fieldwire
{
    /// <summary>
    /// Represents a request to sync folder to FieldWire
    /// </summary>
    public class FieldWireSyncFolderRequest
    {
        /// <summary>
        /// Both ids are public fields, not properties, and default to zero.
        /// </summary>
        public long DomainId;
        public long FolderPartitionId;
    }
}
