/*
 * Holds one weather observation as plain get/set properties over private fields, with no checks,
 * defaults or conversions between them. The constants in WeatherConditionsAttribute repeat its
 * property names, and EntityWeatherConfiguration keeps a list of these objects for each entity
 * definition.
 */
using System;
using alnevan.galnelio.entity;
using alnevan.galnelio.loader;
using alnevan.galnelio.weather.loader;

namespace alnevan.galnelio.weather
{
	/// <summary>
	/// Names WeatherConditionsLoader as the loader for this type; the class itself contains no XML
	/// or conversion code.
	/// </summary>
	[Loader(typeof(WeatherConditionsLoader))]
	public class WeatherConditions
	{
		/// <summary>
		/// Unset numeric fields stay at zero and ResultsFound stays false, so a zero reading cannot
		/// be told apart from a value that was never set.
		/// </summary>
		private EntityKey _key;
		private string _entityDefAttributeName;
		private bool _resultsFound;
		private string _tempTrend;
		private string _dayNight;
		private string _enhancedWeather;
		private string _codedWeather;
		/// <summary>
		/// Precipitation, snow depth and pressure are decimal, while temperatures, visibility,
		/// ceiling and wind gust are whole-number longs.
		/// </summary>
		private decimal _twentyFourHrPrecip;
		private decimal _sixHrPrecip;
		private decimal _threeHrPrecip;
		private long _twentyFourHrMin;
		private long _sixHrMin;
		private long _twentyFourHrMax;
		private long _sixHrMax;
		private decimal _snowDepth;
		/// <summary>
		/// Celsius and Fahrenheit values are stored in separate fields with no conversion, so
		/// setting one of a pair leaves the other unchanged.
		/// </summary>
		private long _feelsLikeC;
		private long _feelsLikeF;
		private long _wndChillC;
		private long _wndChillF;
		private long _heatIdxC;
		private long _heatIdxF;
		private long _visibility;
		private long _ceiling;
		private long _iconCode;
		private string _sky;
		private string _weather;
		private decimal _pressure;
		private long _wndGustMph;
		/// <summary>
		/// Wind direction is stored twice, as a cardinal string and as degrees, and nothing here
		/// keeps the two in step.
		/// </summary>
		private string _wndDirCardinal;
		private long _wndDirDegr;
		/// <summary>
		/// Wind speed is a string, unlike the long wind gust, so its value is not parsed or
		/// range-checked here.
		/// </summary>
		private string _wndSpdMph;
		private long _relHumidity;
		private long _dewPtC;
		private long _dewPtF;
		private long _tempC;
		private long _tempF;
		/// <summary>
		/// ReportTime is a plain string, while EntryTime is a DateTime and EntryType is an enum
		/// value.
		/// </summary>
		private string _reportTime;
		private DateTime _entryTime;
		private WeatherConditionsEntryType _entryType;
		private string _postalCode;

		/// <summary>
		/// Key and EntityDefAttributeName have no constant in WeatherConditionsAttribute, so its
		/// All list leaves them out.
		/// </summary>
		public EntityKey Key
		{
			get
			{
				return this._key;
			}
			set
			{
				this._key = value;
			}
		}

		public string EntityDefAttributeName
		{
			get
			{
				return this._entityDefAttributeName;
			}
			set
			{
				this._entityDefAttributeName = value;
			}
		}

		/// <summary>
		/// False on a new instance; nothing in this class derives it from the other fields.
		/// </summary>
		public bool ResultsFound
		{
			get
			{
				return this._resultsFound;
			}
			set
			{
				this._resultsFound = value;
			}
		}

		public string TempTrend
		{
			get
			{
				return this._tempTrend;
			}
			set
			{
				this._tempTrend = value;
			}
		}

		public string DayNight
		{
			get
			{
				return this._dayNight;
			}
			set
			{
				this._dayNight = value;
			}
		}

		public string EnhancedWeather
		{
			get
			{
				return this._enhancedWeather;
			}
			set
			{
				this._enhancedWeather = value;
			}
		}

		public string CodedWeather
		{
			get
			{
				return this._codedWeather;
			}
			set
			{
				this._codedWeather = value;
			}
		}

		public decimal TwentyFourHrPrecip
		{
			get
			{
				return this._twentyFourHrPrecip;
			}
			set
			{
				this._twentyFourHrPrecip = value;
			}
		}

		public decimal SixHrPrecip
		{
			get
			{
				return this._sixHrPrecip;
			}
			set
			{
				this._sixHrPrecip = value;
			}
		}

		public decimal ThreeHrPrecip
		{
			get
			{
				return this._threeHrPrecip;
			}
			set
			{
				this._threeHrPrecip = value;
			}
		}

		public long TwentyFourHrMin
		{
			get
			{
				return this._twentyFourHrMin;
			}
			set
			{
				this._twentyFourHrMin = value;
			}
		}

		public long SixHrMin
		{
			get
			{
				return this._sixHrMin;
			}
			set
			{
				this._sixHrMin = value;
			}
		}

		public long TwentyFourHrMax
		{
			get
			{
				return this._twentyFourHrMax;
			}
			set
			{
				this._twentyFourHrMax = value;
			}
		}

		public long SixHrMax
		{
			get
			{
				return this._sixHrMax;
			}
			set
			{
				this._sixHrMax = value;
			}
		}

		public decimal SnowDepth
		{
			get
			{
				return this._snowDepth;
			}
			set
			{
				this._snowDepth = value;
			}
		}

		public long FeelsLikeC
		{
			get
			{
				return this._feelsLikeC;
			}
			set
			{
				this._feelsLikeC = value;
			}
		}

		public long FeelsLikeF
		{
			get
			{
				return this._feelsLikeF;
			}
			set
			{
				this._feelsLikeF = value;
			}
		}

		public long WndChillC
		{
			get
			{
				return this._wndChillC;
			}
			set
			{
				this._wndChillC = value;
			}
		}

		public long WndChillF
		{
			get
			{
				return this._wndChillF;
			}
			set
			{
				this._wndChillF = value;
			}
		}

		public long HeatIdxC
		{
			get
			{
				return this._heatIdxC;
			}
			set
			{
				this._heatIdxC = value;
			}
		}

		public long HeatIdxF
		{
			get
			{
				return this._heatIdxF;
			}
			set
			{
				this._heatIdxF = value;
			}
		}

		public long Visibility
		{
			get
			{
				return this._visibility;
			}
			set
			{
				this._visibility = value;
			}
		}

		public long Ceiling
		{
			get
			{
				return this._ceiling;
			}
			set
			{
				this._ceiling = value;
			}
		}

		public long IconCode
		{
			get
			{
				return this._iconCode;
			}
			set
			{
				this._iconCode = value;
			}
		}

		public string Sky
		{
			get
			{
				return this._sky;
			}
			set
			{
				this._sky = value;
			}
		}

		public string Weather
		{
			get
			{
				return this._weather;
			}
			set
			{
				this._weather = value;
			}
		}

		public decimal Pressure
		{
			get
			{
				return this._pressure;
			}
			set
			{
				this._pressure = value;
			}
		}

		public long WndGustMph
		{
			get
			{
				return this._wndGustMph;
			}
			set
			{
				this._wndGustMph = value;
			}
		}

		public string WndDirCardinal
		{
			get
			{
				return this._wndDirCardinal;
			}
			set
			{
				this._wndDirCardinal = value;
			}
		}

		public long WndDirDegr
		{
			get
			{
				return this._wndDirDegr;
			}
			set
			{
				this._wndDirDegr = value;
			}
		}

		/// <summary>
		/// Any text is accepted; no number format is enforced.
		/// </summary>
		public string WndSpdMph
		{
			get
			{
				return this._wndSpdMph;
			}
			set
			{
				this._wndSpdMph = value;
			}
		}

		public long RelHumidity
		{
			get
			{
				return this._relHumidity;
			}
			set
			{
				this._relHumidity = value;
			}
		}

		public long DewPtC
		{
			get
			{
				return this._dewPtC;
			}
			set
			{
				this._dewPtC = value;
			}
		}

		public long DewPtF
		{
			get
			{
				return this._dewPtF;
			}
			set
			{
				this._dewPtF = value;
			}
		}

		public long TempC
		{
			get
			{
				return this._tempC;
			}
			set
			{
				this._tempC = value;
			}
		}

		public long TempF
		{
			get
			{
				return this._tempF;
			}
			set
			{
				this._tempF = value;
			}
		}

		public string ReportTime
		{
			get
			{
				return this._reportTime;
			}
			set
			{
				this._reportTime = value;
			}
		}

		/// <summary>
		/// Keeps whatever DateTime Kind it is given; the class does no UTC conversion.
		/// </summary>
		public DateTime EntryTime
		{
			get
			{
				return this._entryTime;
			}
			set
			{
				this._entryTime = value;
			}
		}

		/// <summary>
		/// A new instance holds the zero value of WeatherConditionsEntryType.
		/// </summary>
		public WeatherConditionsEntryType EntryType
		{
			get
			{
				return this._entryType;
			}
			set
			{
				this._entryType = value;
			}
		}

		/// <summary>
		/// Stored as given, with no format check or trimming.
		/// </summary>
		public string PostalCode
		{
			get
			{
				return this._postalCode;
			}
			set
			{
				this._postalCode = value;
			}
		}
	}
}
