/*
 * Two dotted names. WeatherConditions is the same string as
 * WeatherConditionsEntityDef.WeatherConditions but a separate constant, so each must be changed on
 * its own.
 */
namespace alnevan.galnelio.weather
{
    public static class WeatherEntityDef
    {
        public const string WeatherConditionIntakeScheduledItem = "alnevan_Scheduling.alnevan_WeatherConditionIntakeScheduledItem";
        public const string WeatherConditions = "alnevan_Weather.alnevan_WeatherConditions";
    }
}
