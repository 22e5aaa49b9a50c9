/*
 * No explicit values are given, so the members number 0 to 3 in declaration order, and reordering
 * them changes those numbers.
 */
namespace alnevan.galnelio.weather
{
    public enum WeatherCommand
    {
        GetWeatherConditions,
        SaveWeather,
        RemoveWeather,
        GetAppWeatherConfiguration
    }
}
