/*
 * Offset units from Day to Year, with Default as the zero value.
 */
namespace alnevan.galnelio.condition
{
    public enum DateOffsetType
    {
        Default,
        Day,
        Week,
        Month,
        Year
    }
}
