/*
 * Permission error codes as ints in two runs, 8_000 to 8_003 and 8_111 to 8_113; the underscores
 * are only digit separators, so 8_001 is 8001.
 */
namespace alnevan.galnelio.permission
{
    public static class PermissionErrorCode
    {
        public const int PermissionErrorGeneral = 8_000;
        public const int AppOperationAccessDenied = 8_001;
        public const int AppOperationAccessDeniedForItem = 8_002;
        public const int AppOperationAccessDeniedForTargetItem = 8_003;
        public const int GroupDuplicate = 8_111;
        public const int GroupDeleteDenied = 8_112;
        public const int GroupDeleteDeniedHasAssignedUsers = 8_113;
    }
}
