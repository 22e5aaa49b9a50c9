/*
 * Holds the weather setup for one entity definition: its name, a display name, a schedule string
 * and a list of WeatherConditions.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.weather
{
	public class EntityWeatherConfiguration
	{
		private string _entityDefName;
		private string _displayName;
		private string _schedule;
		private List<WeatherConditions> _weatherConditions;

		public string EntityDefName
		{
			get
			{
				return this._entityDefName;
			}
			set
			{
				this._entityDefName = value;
			}
		}

		public string DisplayName
		{
			get
			{
				return this._displayName;
			}
			set
			{
				this._displayName = value;
			}
		}

		public string Schedule
		{
			get
			{
				return this._schedule;
			}
			set
			{
				this._schedule = value;
			}
		}

		public List<WeatherConditions> WeatherConditions
		{
			get
			{
				return this._weatherConditions;
			}
			set
			{
				this._weatherConditions = value;
			}
		}

		/// <summary>
		/// Starts with an empty list, so a new instance does not return null from
		/// WeatherConditions; the public setter can still replace the list with null.
		/// </summary>
		public EntityWeatherConfiguration()
		{
			this.WeatherConditions = new List<WeatherConditions>();
		}
	}
}
