/*
 * Default is 0, so an unset field or default(WeatherConditionsEntryType) reads as Default.
 */
namespace alnevan.galnelio.weather
{

    public enum WeatherConditionsEntryType
    {
        Default = 0,
        Manual = 1,
        Service = 2
    }
}
