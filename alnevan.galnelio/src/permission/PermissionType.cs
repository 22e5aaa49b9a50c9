/*
 * Permission kinds; Unknown is 0, followed by Group, Operation and Role.
 */
namespace alnevan.galnelio.permission
{
    public enum PermissionType
    {
        Unknown = 0,
        Group = 1,
        Operation = 2,
        Role = 3
    }
}
