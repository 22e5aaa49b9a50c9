/*
 * Named is fixed at 0 and Indexed at 1, so reordering keeps these values.
 */
namespace alnevan.galnelio.resolve
{
    public enum ResolvementType
    {
        Named = 0,
        Indexed = 1
    }
}
