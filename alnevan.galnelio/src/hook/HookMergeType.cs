/*
 * Declares a hook merge type enum whose only member is Default.
 */
namespace alnevan.galnelio.hook
{
    public enum HookMergeType
    {
        Default
    }
}
