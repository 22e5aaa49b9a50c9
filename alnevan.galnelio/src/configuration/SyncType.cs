/*
 * Sync scope in which None is explicitly zero and All follows as 1.
 */
namespace alnevan.galnelio.configuration
{
    public enum SyncType
    {
        None = 0,
        All
    }
}
