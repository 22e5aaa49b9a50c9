namespace alnevan.galnelio.timezone {

	/// <summary>
	/// Timezone operations.
	/// </summary>
	public enum TimeZoneCommand {
		/// <summary>
		/// Retrieve a time zone from it's id.
		/// </summary>
		GetTimeZone,

		/// <summary>
		/// Retrieve all time zones IDs.
		/// </summary>
		GetTimeZonesList
	}
}
