/*
 * Holds one dotted name, the same string as WeatherEntityDef.WeatherConditions; they are separate
 * constants, so changing one leaves the other as it is.
 */
namespace alnevan.galnelio.weather
{
    public static class WeatherConditionsEntityDef
    {
        public const string WeatherConditions = "alnevan_Weather.alnevan_WeatherConditions";

    }
}
