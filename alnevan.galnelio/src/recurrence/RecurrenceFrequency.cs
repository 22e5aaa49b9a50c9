/*
 * Recurrence frequencies: None 0, then Daily 1 through Yearly 4.
 */
namespace alnevan.galnelio.recurrence
{
    public enum RecurrenceFrequency
    {
        None    = 0,
        Daily   = 1,
        Weekly  = 2,
        Monthly = 3,
        Yearly  = 4,
    }
}
