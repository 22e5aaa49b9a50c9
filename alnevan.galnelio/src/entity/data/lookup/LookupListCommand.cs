/*
 * Operations on lookup lists, from reads by name or app through saving to removal.
 */
namespace alnevan.galnelio.entity.data.lookup
{
    public enum LookupListCommand
    {
        GetByName,
        GetByApp,
        Save,
        SaveToNewPartition,
        Remove
    };
}
