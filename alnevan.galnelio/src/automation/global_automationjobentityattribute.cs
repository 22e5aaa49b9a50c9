/*
 * Holds the attribute names for an automation job's schedule, along with enums for occurrence,
 * frequency, frequency units and month. Each weekday has its own recurrence key, RecursMonday
 * through RecursSunday, rather than one combined value.
 */
namespace alnevan.galnelio.automation
{
    public static class AutomationJobEntityAttribute
    {
        public const string IsEnabled = "IsEnabled";
        public const string ContextUser = "ContextUser";
        public const string Description = "Description";
        public const string RecursMonday = "RecursMonday";
        public const string RecursTuesday = "RecursTuesday";
        public const string RecursWednesday = "RecursWednesday";
        public const string RecursThursday = "RecursThursday";
        public const string RecursFriday = "RecursFriday";
        public const string RecursSaturday = "RecursSaturday";
        public const string RecursSunday = "RecursSunday";
        public const string NoEndDate = "NoEndDate";
        public const string StartDate = "StartDate";
        public const string EndDate = "EndDate";
        public const string DailyStartTime = "DailyStartTime";
        public const string DailyEndTime = "DailyEndTime";
        public const string Occurs = "Occurs";
        public const string Frequency = "Frequency";
        public const string FrequencyNumber = "FrequencyNumber";
        public const string FrequencyNumbersType = "FrequencyNumbersType";
        public const string Month = "Month";
        public const string NextRunScript = "NextRunScript";
        public const string ScriptName = "ScriptName";
        public const string Parameters = "Parameters";
    }

	/// <summary>
	/// Once is 0, so an unset occurrence reads as Once.
	/// </summary>
	public enum OccurrenceType {
		Once,
		Multiple,
	}
	
	/// <summary>
	/// Daily is 0, then Weekly 1, Monthly 2 and Yearly 3.
	/// </summary>
	public enum FrequencyType {
		Daily,
		Weekly,
		Monthly,
		Yearly,
	}
	
	public enum FrequencyNumberType {
		Hours,
		Days,
	}
	
	/// <summary>
	/// January is 0 and December is 11, one below the 1 to 12 of DateTime.Month. For example,
	/// (int)Month.March is 2 while DateTime.Month for March is 3, so converting between them needs
	/// +1 or -1.
	/// </summary>
	public enum Month {
		January,
		February,
		March,
		April,
		May,
		June,
		July,
		August,
		September,
		October,
		November,
		December,
	}


}
