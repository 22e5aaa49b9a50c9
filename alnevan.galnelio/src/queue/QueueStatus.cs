/*
 * Queue item states numbered from Pending 1, so 0 names no member.
 */
namespace alnevan.galnelio.queue
{
    public enum QueueStatus
    {
        Pending = 1,
        Fetched = 2,
        Processing = 3,
        Failed = 4,
        Done = 5,
    }
}
