using alnevan.galnelio.property;

namespace alnevan.galnelio.mobile
{
	/// <summary>
	/// Contains mobile information about an entity.
	/// </summary>
	public class Mobile : Propertied
	{
		/// <summary>
		/// A mobile Log property.
		/// </summary>
		private Log _log;

		/// <summary>
		/// A mobile Detail property.
		/// </summary>
		private Detail _detail;

		public static class Names
		{
			public const string Mobile = "Mobile";

			/// <summary>
			/// Defines data fields on the mobile Log record.
			/// </summary>
			public const string Log = "Log";

			/// <summary>
			/// Defines the url on the mobile detail page.
			/// </summary>
			public const string Detail = "Detail";

			public const string Mode = "Mode";
		}

		/// <summary>
		/// Determines if mobile is enabled or disabled.
		/// </summary>
		public Mode Mode()
		{
			return Properties.Enum<Mode>(Names.Mode);
		}

		/// <summary>
		/// Sets if mobile is enabled or disabled.
		/// </summary>
		public Mobile Mode(Mode mode)
		{
			Properties.Enum(Names.Mode, mode);
			return this;
		}

		/// <summary>
		/// Gets the log.
		/// </summary>
		/// <returns></returns>
		public Log Log()
		{
			return _log;
		}

		/// <summary>
		/// Sets the log.
		/// </summary>
		/// <param name="log">The log.</param>
		public Mobile Log(Log log)
		{
			// The setter writes the log into the property collection and also caches the wrapper,
			// so the two stay in step. Passing null stores null for the Log entry.
			Properties.Properties(Names.Log, log == null ? null : log.Properties);
			_log = log;
			return this;
		}

		/// <summary>
		/// Gets the detail.
		/// </summary>
		/// <returns></returns>
		public Detail Detail()
		{
			return _detail;
		}

		/// <summary>
		/// Sets the detail.
		/// </summary>
		/// <param name="detail">The detail.</param>
		public Mobile Detail(Detail detail)
		{
			Properties.Properties(Names.Detail, detail == null ? null : detail.Properties);
			_detail = detail;
			return this;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Mobile"/> class.
		/// </summary>
		public Mobile()
			: base(Names.Mobile)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Mobile"/> class.
		/// </summary>
		/// <param name="properties">The properties.</param>
		public Mobile(PropertyCollection properties)
			: base(properties)
		{
		}

		/// <summary>
		/// Called when the underlying property collection has been set or changed.
		/// </summary>
		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();
			// This rebuilds the cached wrappers from the collection. An absent entry leaves any
			// earlier cached Detail or Log in place rather than clearing it.
			PropertyCollection detailProperty = Properties.Properties(Names.Detail);
			if (detailProperty != null)
			{
				_detail = new Detail(detailProperty);
			}

			PropertyCollection logProperty = Properties.Properties(Names.Log);
			if (logProperty != null)
			{
				_log = new Log(logProperty);
			}
		}
	}
}
