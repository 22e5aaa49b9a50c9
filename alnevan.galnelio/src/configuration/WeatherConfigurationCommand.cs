/*
 * Get, save and remove weather configuration commands, with Get as zero.
 */
namespace alnevan.galnelio.configuration
{
    public enum WeatherConfigurationCommand
    {
        GetWeatherConfiguration,
        SaveWeatherConfiguration,
        RemoveWeatherConfiguration
    }
}
