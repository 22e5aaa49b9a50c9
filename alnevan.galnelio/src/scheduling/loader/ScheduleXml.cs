/*
 * Const names for the parts of a schedule. Each caller's assembly copies a const value when it
 * compiles, so a changed string needs those callers rebuilt.
 */
using System;

namespace alnevan.galnelio.scheduling.loader {

    public static class ScheduleXml {
        public const String Schedule = "Schedule";
        public const String Schedules = "Schedules";
        public const String Key = "Key";
        public const String From = "From";
        public const String MinuteOffset = "MinuteOffset";
        /// <summary>
        /// Its text is Offset, not HourOffset, and matching goes by the string.
        /// </summary>
        public const String HourOffset = "Offset";
        public const String DayOffset = "DayOffset";
        public const String WeekOffset = "WeekOffset";
        public const String MonthOffset = "MonthOffset";
        public const String Expiration = "Expiration";
        public const String UseTimeAlignment = "UseTimeAlignment";
        public const String ResetTimeOffset = "ResetTimeOffset";
        public const String AlignmentType = "AlignmentType";
    }
}
