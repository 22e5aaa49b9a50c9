/*
 * Scheduling command enum with the single member RunScheduledItem, value 0.
 */
namespace alnevan.galnelio.scheduling
{
    public enum SchedulingCommand
    {
        RunScheduledItem,
    }
}
