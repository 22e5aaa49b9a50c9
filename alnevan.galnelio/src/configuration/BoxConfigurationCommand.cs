/*
 * Get, save and remove commands, with GetBoxConfiguration as the zero default.
 */
namespace alnevan.galnelio.configuration
{
    public enum BoxConfigurationCommand
    {
        GetBoxConfiguration,
        SaveBoxConfiguration,
        RemoveBoxConfiguration
    }
}
