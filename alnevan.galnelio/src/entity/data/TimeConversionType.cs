/*
 * Gives the direction of a time conversion, either local to UTC or UTC to local.
 */
namespace alnevan.galnelio.entity.data
{
    public enum TimeConversionType
    {
        LocalToUtc,
        UtcToLocal
    }
}
