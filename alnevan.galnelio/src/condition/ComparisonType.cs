/*
 * Comparison modes, with Default as zero followed by Date and DateTime.
 */
namespace alnevan.galnelio.condition
{
    public enum ComparisonType
    {
        Default,
        Date,
        DateTime
    }
}
