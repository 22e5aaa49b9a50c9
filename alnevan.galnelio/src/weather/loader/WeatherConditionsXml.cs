/*
 * Holds bare string keys, each value equal to its member name; WeatherConditions here is the plain
 * word, unlike the dotted names in the EntityDef classes. Blank lines split the keys into four
 * groups, which start at Id, PreferredZipCode, DisplayName and EntryTime. As consts, the values
 * are compiled into every caller.
 */
namespace alnevan.galnelio.weather.loader
{
    public static class WeatherConditionsXml
    {
        public const string Id = "Id";
        public const string City = "City";
        public const string ResultsFound = "ResultsFound";
        public const string WeatherConditions = "WeatherConditions";
        /// <summary>
        /// WeatherConditionsSet differs from WeatherConditions only by its suffix, and the two are
        /// separate keys.
        /// </summary>
        public const string WeatherConditionsSet = "WeatherConditionsSet";
        public const string PostalCode = "PostalCode";
        public const string RequestType = "RequestType";
        public const string RequestStartDateTime = "RequestStartDateTime";
        public const string RequestEndDateTime = "RequestEndDateTime";

        /// <summary>
        /// PostalCode, TargetPostalCode and PreferredZipCode are three distinct keys with distinct
        /// values.
        /// </summary>
        public const string PreferredZipCode = "PreferredZipCode";
        public const string CurrentObservation = "CurrentObservation";
        public const string TargetPostalCode = "TargetPostalCode";
        public const string TempTrend = "TempTrend";
        public const string DayNight = "DayNight";
        public const string EnhancedWeather = "EnhancedWeather";
        public const string CodedWeather = "CodedWeather";
        public const string TwentyFourHrPrecip = "TwentyFourHrPrecip";
        public const string SixHrPrecip = "SixHrPrecip";
        public const string ThreeHrPrecip = "ThreeHrPrecip";
        public const string TwentyFourHrMin = "TwentyFourHrMin";
        public const string SixHrMin = "SixHrMin";
        public const string TwentyFourHrMax = "TwentyFourHrMax";
        public const string SixHrMax = "SixHrMax";
        public const string SnowDepth = "SnowDepth";
        /// <summary>
        /// FeelsLike, WndChill, HeatIdx, DewPt and Temp each come as a pair that differs only in a
        /// final C or F; adding or renaming one side without the other leaves the pair uneven.
        /// </summary>
        public const string FeelsLikeC = "FeelsLikeC";
        public const string FeelsLikeF = "FeelsLikeF";
        public const string WndChillC = "WndChillC";
        public const string WndChillF = "WndChillF";
        public const string HeatIdxC = "HeatIdxC";
        public const string HeatIdxF = "HeatIdxF";
        public const string Visibility = "Visibility";
        public const string Ceiling = "Ceiling";
        public const string IconCode = "IconCode";
        public const string Sky = "Sky";
        public const string Weather = "Weather";
        public const string Pressure = "Pressure";
        public const string WndGustMph = "WndGustMph";
        public const string WndDirCardinal = "WndDirCardinal";
        public const string WndDirDegr = "WndDirDegr";
        public const string WndSpdMph = "WndSpdMph";
        public const string RelHumidity = "RelHumidity";
        public const string DewPtC = "DewPtC";
        public const string DewPtF = "DewPtF";
        public const string TempC = "TempC";
        public const string TempF = "TempF";

        public const string DisplayName = "DisplayName";
        public const string EntityDefName = "EntityDefName";
        public const string Schedule = "Schedule";
        /// <summary>
        /// WeatherConfigurations, WeatherConfiguration and EntityWeatherConfiguration are three
        /// separate keys that differ only by a plural s or a prefix.
        /// </summary>
        public const string WeatherConfigurations = "WeatherConfigurations";
        public const string WeatherConfiguration = "WeatherConfiguration";
        public const string EntityWeatherConfiguration = "EntityWeatherConfiguration";

        public const string EntryTime = "EntryTime";
        public const string EntryType = "EntryType";
        public const string ReportTime = "ReportTime";
    }
}
