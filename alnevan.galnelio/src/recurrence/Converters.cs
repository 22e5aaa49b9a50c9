/*
 * Maps RecurrenceDayOfWeek to DayOfWeek by subtracting one from its integer value, so 1 becomes 0,
 * Sunday.
 */
using System; 

namespace alnevan.galnelio.recurrence
{
    public static class Converters
    {
        public static DayOfWeek FromRecurrenceDayOfWeek(RecurrenceDayOfWeek recurrenceDayOfWeek)
        {
            return (DayOfWeek)((int)recurrenceDayOfWeek - 1);
        }
    }
}
