/*
 * Date modes, with Default as zero followed by SpecificDate and CurrentDateOffset.
 */
namespace alnevan.galnelio.condition
{
    public enum DateType
    {
        Default,
        SpecificDate,
        CurrentDateOffset
    }
}
