/*
 * Holds one daylight-saving transition rule with the same six fields as .NET's
 * TimeZoneInfo.TransitionTime, but as a mutable class that stores every field whatever
 * IsFixedDateRule says and checks no ranges.
 */
using System;


namespace alnevan.galnelio.timezone
{
	/// <summary>
	/// AdjustmentTransition
	/// </summary>
	public class AdjustmentTransition
	{
		private int _day;
		private System.DayOfWeek _dayOfWeek;
		private bool _isFixedDateRule;
		private int _month;
		private System.DateTime _timeOfDay;
		private int _week;

		/// <summary>
		/// Day
		/// </summary>
	    public int Day
		{
		    get { return _day; }
		    set { _day = value; }
		}

		/// <summary>
		/// DayOfWeek
		/// </summary>
	    public System.DayOfWeek DayOfWeek
		{
		    get { return _dayOfWeek; }
		    set { _dayOfWeek = value; }
		}

		/// <summary>
		/// IsFixedDateRule
		/// </summary>
	    public bool IsFixedDateRule
		{
		    get { return _isFixedDateRule; }
		    set { _isFixedDateRule = value; }
		}

		/// <summary>
		/// Month
		/// </summary>
	    public int Month
		{
		    get { return _month; }
		    set { _month = value; }
		}

		/// <summary>
		/// TimeOfDay
		/// </summary>
	    public System.DateTime TimeOfDay
		{
		    get { return _timeOfDay; }
		    set { _timeOfDay = value; }
		}

		/// <summary>
		/// Week
		/// </summary>
	    public int Week
		{
		    get { return _week; }
		    set { _week = value; }
		}

		public AdjustmentTransition()
		{
		}

		/// <summary>
		/// All six members are value types, so assigning them gives a fully independent copy, which
		/// is what lets the Adjustment copy constructor clone transitions; copy must not be null.
		/// </summary>
		public AdjustmentTransition(AdjustmentTransition copy)
		{
			this.Day = copy.Day;
			this.DayOfWeek = copy.DayOfWeek;
			this.IsFixedDateRule = copy.IsFixedDateRule;
			this.Month = copy.Month;
			this.TimeOfDay = copy.TimeOfDay;
			this.Week = copy.Week;
		}
	}
}
