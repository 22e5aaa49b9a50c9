/*
 * Lists the weather attribute names as string constants, each equal to the name of the matching
 * WeatherConditions property. The static constructor collects all 38 of them into one array, built
 * once.
 */
namespace alnevan.galnelio.weather
{
	public static class WeatherConditionsAttribute
	{
		/// <summary>
		/// Filled by the static constructor and returned as the same array instance on every read
		/// of All.
		/// </summary>
		private static string[] _all;

		/// <summary>
		/// Constant values match the property names exactly, so renaming a WeatherConditions
		/// property means changing its constant here too.
		/// </summary>
		public const string ResultsFound = "ResultsFound";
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
		public const string EntryTime = "EntryTime";
		public const string EntryType = "EntryType";
		public const string ReportTime = "ReportTime";
		public const string PostalCode = "PostalCode";

		/// <summary>
		/// The order follows the array in the static constructor, not the order of the constants:
		/// ReportTime, EntryTime, PostalCode and EntryType end the list.
		/// </summary>
		public static string[] All
		{
			get
			{
				return WeatherConditionsAttribute._all;
			}
		}

		/// <summary>
		/// Runs before the first use of All; the constants are compile-time values and do not
		/// depend on it. A new constant appears in All only if it is also added to this array.
		/// </summary>
		static WeatherConditionsAttribute()
		{
			WeatherConditionsAttribute._all = new string[]
			{
				ResultsFound, TempTrend, DayNight, EnhancedWeather, CodedWeather,
				TwentyFourHrPrecip, SixHrPrecip, ThreeHrPrecip,
				TwentyFourHrMin, SixHrMin, TwentyFourHrMax, SixHrMax,
				SnowDepth, FeelsLikeC, FeelsLikeF, WndChillC, WndChillF, HeatIdxC, HeatIdxF,
				Visibility, Ceiling, IconCode, Sky, Weather, Pressure,
				WndGustMph, WndDirCardinal, WndDirDegr, WndSpdMph,
				RelHumidity, DewPtC, DewPtF, TempC, TempF,
				ReportTime, EntryTime, PostalCode, EntryType
			};
		}
	}
}
