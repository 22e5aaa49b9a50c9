/*
 * Time alignment choices; Default is 0, NextDay is 3.
 */
namespace alnevan.galnelio.scheduling
{
    public enum TimeAlignmentType
    {
        Default,
        NextMinute,
        NextHour,
        NextDay
    }
}
