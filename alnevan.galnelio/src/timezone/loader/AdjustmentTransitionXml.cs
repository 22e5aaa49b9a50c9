/*
 * Const names for the parts of a time zone transition: day, day of week, week, month, time of day,
 * whether the rule is a fixed date, and single and plural element names.
 */
using System;

namespace alnevan.galnelio.timezone.loader {

    /// <summary>
    /// Element names for the timezone adjustment transition xml.
    /// </summary>
    public static class AdjustmentTransitionXml {
        public const String Day = "Day";
        public const String DayOfWeek = "DayOfWeek";
        public const String IsFixedDateRule = "IsFixedDateRule";
        public const String Month = "Month";
        public const String TimeOfDay = "TimeOfDay";
        public const String Week = "Week";
        public const String AdjustmentTransition = "AdjustmentTransition";
        public const String AdjustmentTransitions = "AdjustmentTransitions";
    }
}
