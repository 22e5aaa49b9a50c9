/*
 * String names for sync settings: whether to sync, the last sync time, the sync account with its
 * key, id and label, the folder partition id and an installed flag.
 */
namespace alnevan.galnelio.plangrid
{
    public static class PlanGridSettingsXml
    {
        public const string PlanGridSettings = "PlanGridSettings";
        public const string SyncWithPlanGrid = "SyncWithPlanGrid";
        public const string LastSyncDateTime = "LastSyncDateTime";
        public const string PlanGridSyncAccount = "PlanGridSyncAccount";
        public const string PlanGridSyncAccountKey = "PlanGridSyncAccountKey";
        public const string PlanGridSyncAccountId = "PlanGridSyncAccountId";
        public const string PlanGridSyncAccountLabel = "PlanGridSyncAccountLabel";
        /// <summary>
        /// FolderPartitionId is the same string as in PlanGridSyncFolderRequestXml.
        /// </summary>
        public const string FolderPartitionId = "FolderPartitionId";
        public const string IsPlanGridInstalled = "IsPlanGridInstalled";
    }
}
