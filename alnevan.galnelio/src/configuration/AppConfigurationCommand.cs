/*
 * Get, save and remove commands, with GetAppConfiguration as the zero default.
 */
namespace alnevan.galnelio.configuration
{
    public enum AppConfigurationCommand
    {
        GetAppConfiguration,
        SaveAppConfiguration,
        RemoveAppConfiguration
    }
}
