/*
 * Get, save and remove data tag commands, with Get as the zero default.
 */
namespace alnevan.galnelio.configuration
{
    public enum DataTagCommand
    {
        GetDataTagConfiguration,
        SaveDataTagConfiguration,
        RemoveDataTagConfiguration
    }
}
