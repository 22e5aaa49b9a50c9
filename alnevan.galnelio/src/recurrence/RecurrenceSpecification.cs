/*
 * Plain settable description of a recurrence: frequency, end condition with an optional Until date
 * or a Count, interval, per-weekday flags, and month, month-day and day-of-week frequency choices.
 * No member checks that these values agree with each other.
 */
using System; 

namespace alnevan.galnelio.recurrence
{
    public class RecurrenceSpecification
    {
        public RecurrenceFrequency Frequency { get; set; }

        public RecurrenceEndBy EndBy { get; set; }

        /// <summary>
        /// The only nullable value here; it stays null unless set.
        /// </summary>
        public DateTime? Until { get; set; }

        public long Count { get; set; }

        public long Interval { get; set; }

        public bool ByFixedDay { get; set; }

        public bool ByDaySunday { get; set; }

        public bool ByDayMonday { get; set; }

        public bool ByDayTuesday { get; set; }

        public bool ByDayWednesday { get; set; }

        public bool ByDayThursday { get; set; }

        public bool ByDayFriday { get; set; }

        public bool ByDaySaturday { get; set; }

        public RecurrenceMonth ByMonth { get; set; }

        public long ByMonthDay { get; set; }

        public RecurrenceDayOfWeek ByDayOfWeek { get; set; }

        public RecurrenceWeekFrequency ByDayOfWeekFrequency { get; set; }
    }
}
