/*
 * Permission admin commands; None 0 is the only member.
 */
namespace alnevan.galnelio.permission
{
    public enum PermissionAdminCommand
    {
        None = 0
    }
}
