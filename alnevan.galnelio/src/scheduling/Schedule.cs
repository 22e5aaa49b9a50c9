using System;

using alnevan.galnelio.entity;

namespace alnevan.galnelio.scheduling
{
    /// <summary>
    /// A class representing a schedule for a <see cref="ScheduledItem"/>.
    /// </summary>
    public class Schedule
    {
        private EntityKey _key;
        private DateTime _from;
        private Int64 _minuteOffset;
        private Int64 _hourOffset;
        private Int64 _dayOffset;
        private Int64 _weekOffset;
        private Int64 _monthOffset;
        private DateTime _expiration;
        private bool _usesAlignment;
        private bool _resetTimeOffset;
        private TimeAlignmentType _alignmentType;

        /// <summary>
        /// The key for the schedule.
        /// </summary>
        public EntityKey Key
        {
            get { return _key; }
            set { _key = value; }
        }

        /// <summary>
        /// The starting date for the schedule.
        /// </summary>
        public DateTime From
        {
            get { return _from; }
            set { _from = value; }
        }

        /// <summary>
        /// The number of minutes to wait before running the scheduled item.
        /// </summary>
        public Int64 MinuteOffset
        {
            get { return _minuteOffset; }
            set { _minuteOffset = value; }
        }

        /// <summary>
        /// The number of hours to wait before running the scheduled item.
        /// </summary>
        public Int64 HourOffset
        {
            get { return _hourOffset; }
            set { _hourOffset = value; }
        }

        /// <summary>
        /// The number of days to wait before running the scheduled item.
        /// </summary>
        public Int64 DayOffset
        {
            get { return _dayOffset; }
            set { _dayOffset = value; }
        }

        /// <summary>
        /// The number of weeks to wait before running the scheduled item.
        /// </summary>
        public Int64 WeekOffset
        {
            get { return _weekOffset; }
            set { _weekOffset = value; }
        }

        /// <summary>
        /// The number of months to wait before running the scheduled item.
        /// </summary>
        public Int64 MonthOffset
        {
            get { return _monthOffset; }
            set { _monthOffset = value; }
        }

        /// <summary>
        /// The expiration date for the schedule.
        /// </summary>
        public DateTime Expiration
        {
            get { return _expiration; }
            set { _expiration = value; }
        }

        /// <summary>
        /// Whether or not the schedule uses alignment to adjust the next run, as indicated
        /// by the <see cref="AlignmentType" /> property.
        /// </summary>
        public bool UsesAlignment
        {
            get { return _usesAlignment; }
            set { _usesAlignment = value; }
        }

        /// <summary>
        /// Whether or not the time offset is reset.
        /// </summary>
        public bool ResetTimeOffset
        {
            get { return _resetTimeOffset; }
            set { _resetTimeOffset = value; }
        }

        /// <summary>
        /// The alignment type used to adjust the next run.
        /// </summary>
        public TimeAlignmentType AlignmentType
        {
            get { return _alignmentType; }
            set { _alignmentType = value; }
        }

        /// <summary>
        /// Initializes an empty instance of the <see cref="Schedule"/> class.
        /// </summary>
        public Schedule()
        {
            // Every new schedule gets a fresh key, so Key is not null after construction.
            this.Key = new EntityKey();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Schedule"/> class,
        /// copying the properties from an existing instance.
        /// </summary>
        public Schedule(Schedule schedule, bool copyKeys)
        {
            // Every schedule value is copied as it stands. Only the key depends on copyKeys.
            this.From = schedule.From;
            this.MinuteOffset = schedule.MinuteOffset;
            this.HourOffset = schedule.HourOffset;
            this.DayOffset = schedule.DayOffset;
            this.WeekOffset = schedule.WeekOffset;
            this.MonthOffset = schedule.MonthOffset;
            this.Expiration = schedule.Expiration;
            this.UsesAlignment = schedule.UsesAlignment;
            this.AlignmentType = schedule.AlignmentType;
            this.ResetTimeOffset = schedule.ResetTimeOffset;

            // With copyKeys false, or when the source key is null, the copy gets a new empty key.
            // The copy is then treated as a separate entity and is never tied to the source's
            // identity.
            this.Key = copyKeys && (schedule.Key != null) ? new EntityKey(schedule.Key) : new EntityKey();
        }
    }
}
