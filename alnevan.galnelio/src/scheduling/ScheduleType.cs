/*
 * Schedule kinds; OneTime is 0 and default, Recurring 1.
 */
namespace alnevan.galnelio.scheduling
{
    public enum ScheduleType
    {
        OneTime,
        Recurring
    }
}
