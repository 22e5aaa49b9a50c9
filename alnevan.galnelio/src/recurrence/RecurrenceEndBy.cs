/*
 * How a recurrence ends; Count is 0 and so is the default.
 */
namespace alnevan.galnelio.recurrence
{
    public enum RecurrenceEndBy
    {
        Count = 0,
        Date  = 1,
    }
}
