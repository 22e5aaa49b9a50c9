/*
 * Week positions: None 0, First 1 to Fourth 4, then Last 5.
 */
namespace alnevan.galnelio.recurrence
{
    public enum RecurrenceWeekFrequency
    {
        None   = 0,
        First  = 1,
        Second = 2,
        Third  = 3,
        Fourth = 4,
        Last   = 5,
    }
}
