/*
 * Recurrence days, from Sunday 1 to Saturday 7, with None 0; System.DayOfWeek numbers Sunday as 0,
 * so its Monday 1 is Monday 2 here.
 */
namespace alnevan.galnelio.recurrence
{
    public enum RecurrenceDayOfWeek
    {
        None       = 0,
        Sunday     = 1,
        Monday     = 2,
        Tuesday    = 3,
        Wednesday  = 4,
        Thursday   = 5,
        Friday     = 6,
        Saturday   = 7,
    }
}
