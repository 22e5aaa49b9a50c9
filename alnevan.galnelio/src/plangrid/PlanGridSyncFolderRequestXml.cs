/*
 * String names for a folder sync request: the request itself, the folder partition id and the
 * domain id.
 */
namespace alnevan.galnelio.plangrid
{
    public static class PlanGridSyncFolderRequestXml
    {
        public const string PlanGridSyncFolderRequest   = "PlanGridSyncFolderRequest";
        public const string FolderPartitionId           = "FolderPartitionId";
        public const string DomainId                    = "DomainId";
    }
}
