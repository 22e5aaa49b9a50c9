/*
 * Permission check commands; None is 0 and so is the default.
 */
namespace alnevan.galnelio.permission
{
    public enum PermissionCommand
    {
        None = 0,
        HasAppOperationPermission = 1,
        HasAppPermission = 2
    }
}
