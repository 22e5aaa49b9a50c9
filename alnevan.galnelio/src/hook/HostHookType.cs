/*
 * Declares a host hook type enum whose only member is Default.
 */
namespace alnevan.galnelio.hook
{
    public enum HostHookType
    {
        Default
    }
}
