/*
 * The values are explicit, so reordering members keeps their numbers; Default is 0, the value
 * default() yields.
 */
namespace alnevan.galnelio.weather
{

    public enum WeatherConditionsRequestType
    {
        Default = 0,
        Current = 1,
        Daily =2
    }
}
