/*
 * Declares a platform hook type enum whose only member is Default.
 */
namespace alnevan.galnelio.hook
{
    public enum PlatformHookType
    {
        Default
    }
}
