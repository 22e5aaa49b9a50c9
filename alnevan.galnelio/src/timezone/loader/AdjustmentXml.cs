/*
 * Const names for a time zone adjustment: start and end dates, daylight delta, the daylight start
 * and end transitions, and single and plural element names.
 */
using System;

namespace alnevan.galnelio.timezone.loader {

	/// <summary>
	/// Element names for the timezone adjustment xml.
	/// </summary>
	public static class AdjustmentXml {
		public const String DateEnd = "DateEnd";
		public const String DateStart = "DateStart";
		public const String DaylightDelta = "DaylightDelta";
		public const String DaylightTransitionEnd = "DaylightTransitionEnd";
		public const String DaylightTransitionStart = "DaylightTransitionStart";
        public const String Adjustment = "Adjustment";
        public const String Adjustments = "Adjustments";
	}
}
