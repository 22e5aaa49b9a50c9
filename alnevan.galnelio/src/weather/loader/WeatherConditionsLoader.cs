/*
 * Maps every WeatherConditions property to and from a named value on an XML element, plugged into
 * LoaderBase through two overrides that fill an instance or element they are given. The names
 * match those WeatherHelper uses for entity attributes, so a new field has to be added to both
 * readers and both writers. Which getter or setter overload is used follows the property's type.
 */
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;
using System;
using System.Text;
using System.Xml.Linq;

namespace alnevan.galnelio.weather.loader
{
    /// <summary>
    /// The loader registered on WeatherConditions; the base class is given the element names
    /// for a single item and for a set.
    /// </summary>
       public class WeatherConditionsLoader:LoaderBase<WeatherConditions>
    {


        /// <summary>
        /// EntityWeatherConfigurationLoader passes WeatherConfiguration as a name when it writes
        /// nested entries and hands this loader elements of that name when reading, so not every
        /// element this loader handles is named WeatherConditions.
        /// </summary>
        public WeatherConditionsLoader()
            : base("WeatherConditions", "WeatherConditionsSet")
        {

        }


        protected void GetWeatherConditionsFromXml(XElement weatherConditionsXml, WeatherConditions weatherConditions)
        {

        }



        /// <summary>
        /// Fills the instance it is given rather than creating one, reading each property with the
        /// getter that matches its type: GetDecimal, GetInt, GetString, GetBool, GetDateTime or
        /// GetEnum.
        /// </summary>
        protected override void createFromXml(XElement weatherConditionsXml, WeatherConditions weatherConditions)
        {
            
            weatherConditions.ResultsFound = weatherConditionsXml.GetBool("ResultsFound");
            weatherConditions.TempTrend =weatherConditionsXml.GetString("TempTrend");
            weatherConditions.DayNight = weatherConditionsXml.GetString("DayNight");
            weatherConditions.EnhancedWeather = weatherConditionsXml.GetString("EnhancedWeather");
            weatherConditions.CodedWeather = weatherConditionsXml.GetString("CodedWeather");
            // The three precipitation fields and, further down, SnowDepth and Pressure are
            // decimals; every other numeric field is an int.
            weatherConditions.TwentyFourHrPrecip = weatherConditionsXml.GetDecimal("TwentyFourHrPrecip");
            weatherConditions.SixHrPrecip =weatherConditionsXml.GetDecimal("SixHrPrecip");
            weatherConditions.ThreeHrPrecip = weatherConditionsXml.GetDecimal("ThreeHrPrecip"); 
            weatherConditions.TwentyFourHrMin = weatherConditionsXml.GetInt("TwentyFourHrMin");
            weatherConditions.SixHrMin = weatherConditionsXml.GetInt("SixHrMin");
            weatherConditions.TwentyFourHrMax = weatherConditionsXml.GetInt("TwentyFourHrMax");
            weatherConditions.SixHrMax =weatherConditionsXml.GetInt("SixHrMax");
            weatherConditions.SnowDepth =weatherConditionsXml.GetDecimal("SnowDepth");
            weatherConditions.FeelsLikeC = weatherConditionsXml.GetInt("FeelsLikeC");
            weatherConditions.FeelsLikeF = weatherConditionsXml.GetInt("FeelsLikeF");
            weatherConditions.WndChillC = weatherConditionsXml.GetInt("WndChillC");
            weatherConditions.WndChillF = weatherConditionsXml.GetInt("WndChillF");
            weatherConditions.HeatIdxC = weatherConditionsXml.GetInt("HeatIdxC");
            weatherConditions.HeatIdxF = weatherConditionsXml.GetInt("HeatIdxF");
            weatherConditions.Visibility = weatherConditionsXml.GetInt("Visibility");
            weatherConditions.Ceiling = weatherConditionsXml.GetInt("Ceiling");
            weatherConditions.IconCode = weatherConditionsXml.GetInt("IconCode");
            weatherConditions.Sky = weatherConditionsXml.GetString("Sky");
            weatherConditions.Weather = weatherConditionsXml.GetString("Weather");
            weatherConditions.Pressure = weatherConditionsXml.GetDecimal("Pressure");
            weatherConditions.WndGustMph = weatherConditionsXml.GetInt("WndGustMph");
            weatherConditions.WndDirCardinal = weatherConditionsXml.GetString("WndDirCardinal");
            weatherConditions.WndDirDegr = weatherConditionsXml.GetInt("WndDirDegr");
            // WndSpdMph is read as a string while WndGustMph is an integer; changing either type
            // means changing the matching SetValue call and the WeatherHelper accessors too.
            weatherConditions.WndSpdMph = weatherConditionsXml.GetString("WndSpdMph");
            weatherConditions.RelHumidity = weatherConditionsXml.GetInt("RelHumidity");
            weatherConditions.DewPtC =   weatherConditionsXml.GetInt("DewPtC");
            weatherConditions.DewPtF = weatherConditionsXml.GetInt("DewPtF");
            weatherConditions.TempC = weatherConditionsXml.GetInt("TempC");
            weatherConditions.TempF = weatherConditionsXml.GetInt("TempF");
            // EntryTime uses GetDateTime with no default argument, unlike WeatherHelper, which
            // supplies the UTC-converted DateTime.MinValue.
            weatherConditions.EntryTime = weatherConditionsXml.GetDateTime("EntryTime");
            // EntryType is read as an enum by name with WeatherConditionsEntryType.Default passed
            // as the default argument; createXml writes the name via ToString, so the two stay
            // symmetric only while member names are unchanged.
            weatherConditions.EntryType = weatherConditionsXml.GetEnum("EntryType", WeatherConditionsEntryType.Default);
            weatherConditions.ReportTime = weatherConditionsXml.GetString("ReportTime");
            weatherConditions.PostalCode = weatherConditionsXml.GetString("PostalCode");

            
        }


        /// <summary>
        /// Writes every property onto the element it is given, using the same names createFromXml
        /// reads. Each call passes a third argument equal to the type's default value: false for
        /// ResultsFound, 0 for numbers, null for text and default(DateTime) for EntryTime.
        /// </summary>
        protected override void createXml(WeatherConditions weatherConditions, XElement weatherConditionsXml)
        {
            weatherConditionsXml.SetValue("ResultsFound", weatherConditions.ResultsFound, false);
            weatherConditionsXml.SetValue("TempTrend", weatherConditions.TempTrend, null);
            weatherConditionsXml.SetValue("DayNight", weatherConditions.DayNight, null);
            weatherConditionsXml.SetValue("EnhancedWeather", weatherConditions.EnhancedWeather, null);
            weatherConditionsXml.SetValue("CodedWeather", weatherConditions.CodedWeather, null);
            weatherConditionsXml.SetValue("TwentyFourHrPrecip", weatherConditions.TwentyFourHrPrecip, 0);
            weatherConditionsXml.SetValue("SixHrPrecip", weatherConditions.SixHrPrecip, 0);
            weatherConditionsXml.SetValue("ThreeHrPrecip", weatherConditions.ThreeHrPrecip, 0);
            weatherConditionsXml.SetValue("TwentyFourHrMin", weatherConditions.TwentyFourHrMin, 0);
            weatherConditionsXml.SetValue("SixHrMin", weatherConditions.SixHrMin, 0);
            weatherConditionsXml.SetValue("TwentyFourHrMax", weatherConditions.TwentyFourHrMax, 0);
            weatherConditionsXml.SetValue("SixHrMax", weatherConditions.SixHrMax, 0);
            weatherConditionsXml.SetValue("SnowDepth", weatherConditions.SnowDepth, 0);
            weatherConditionsXml.SetValue("FeelsLikeC", weatherConditions.FeelsLikeC, 0);
            weatherConditionsXml.SetValue("FeelsLikeF", weatherConditions.FeelsLikeF, 0);
            weatherConditionsXml.SetValue("WndChillC", weatherConditions.WndChillC, 0 );
            weatherConditionsXml.SetValue("WndChillF", weatherConditions.WndChillF, 0);
            weatherConditionsXml.SetValue("HeatIdxC", weatherConditions.HeatIdxC, 0);
            weatherConditionsXml.SetValue("HeatIdxF", weatherConditions.HeatIdxF, 0);
            weatherConditionsXml.SetValue("Visibility", weatherConditions.Visibility, 0);
            weatherConditionsXml.SetValue("Ceiling", weatherConditions.Ceiling, 0);
            weatherConditionsXml.SetValue("IconCode", weatherConditions.IconCode, 0);
            weatherConditionsXml.SetValue("Sky", weatherConditions.Sky, null);
            weatherConditionsXml.SetValue("Weather", weatherConditions.Weather, null);
            weatherConditionsXml.SetValue("Pressure", weatherConditions.Pressure, 0);
            weatherConditionsXml.SetValue("WndGustMph", weatherConditions.WndGustMph, 0);
            weatherConditionsXml.SetValue("WndDirCardinal", weatherConditions.WndDirCardinal, null);
            weatherConditionsXml.SetValue("WndDirDegr", weatherConditions.WndDirDegr, 0);
            weatherConditionsXml.SetValue("WndSpdMph", weatherConditions.WndSpdMph, null);
            weatherConditionsXml.SetValue("RelHumidity", weatherConditions.RelHumidity, 0);
            weatherConditionsXml.SetValue("DewPtC", weatherConditions.DewPtC, 0);
            weatherConditionsXml.SetValue("DewPtF", weatherConditions.DewPtF, 0);
            weatherConditionsXml.SetValue("TempC", weatherConditions.TempC, 0);
            weatherConditionsXml.SetValue("TempF", weatherConditions.TempF, 0);
            // default(DateTime) here is DateTime.MinValue with Kind Unspecified.
            weatherConditionsXml.SetValue("EntryTime", weatherConditions.EntryTime, default(DateTime));
            // EntryType is converted to its member name before writing, so the element holds text
            // such as Default rather than a number.
            weatherConditionsXml.SetValue("EntryType", weatherConditions.EntryType.ToString(), null);
            weatherConditionsXml.SetValue("ReportTime", weatherConditions.ReportTime, null);
            weatherConditionsXml.SetValue("PostalCode", weatherConditions.PostalCode, null);

           
        }

    
    }
}
