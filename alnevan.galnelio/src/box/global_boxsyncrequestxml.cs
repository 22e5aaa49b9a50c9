/*
 * Holds the name strings for Box sync requests, plus two enums whose names match the EventSource
 * and EventTrigger keys. The request names cover Box file and folder ids, Alnevan-prefixed file
 * and folder ids, domain and partition ids, and the event source and trigger.
 */
namespace alnevan.galnelio.box
{
    public static class BoxSyncRequestXml {
        public const string BoxFileId = "BoxFileId";
        public const string BoxFileIds = "BoxFileIds";

        public const string BoxFolderId = "BoxFileId";
        public const string BoxFolderIds = "BoxFolderIds";

        public const string BoxSyncFolderRequest = "BoxSyncFolderRequest";

        public const string DomainId = "DomainId";
        public const string DomainPartitionId = "DomainPartitionId";
        public const string PartitionId = "PartitionId";

        public const string EventSource = "EventSource";
        public const string EventTrigger = "EventTrigger";

        public const string AlnevanFileId = "AlnevanFileId";
        public const string AlnevanFileIds = "AlnevanFileIds";
        
        /// <summary>
        /// This value is "AlnevanFileId", so it matches the same element as AlnevanFileId.
        /// </summary>
        public const string AlnevanFolderId = "AlnevanFileId";
        public const string AlnevanFolderIds = "AlnevanFolderIds";
    };
    
    /// <summary>
    /// The first member is 0, so an unset source reads as Alnevan.
    /// </summary>
    public enum BoxSyncEventSource {
        Alnevan,
        Box,
    }
    
    /// <summary>
    /// FilesChanged is 0 and InitialSync is 3.
    /// </summary>
    public enum BoxSyncEventTrigger {
        FilesChanged,
        FilesDeleted,
        FoldersChanged,
        InitialSync
    }
}
