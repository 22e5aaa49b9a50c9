using System;

using alnevan.galnelio.entity;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.scheduling
{
    /// <summary>
    /// Base for every kind of scheduled job. It holds the shared schedule state, and subclasses set
    /// EntityDef and ScheduleType in their constructors.
    /// </summary>
    public abstract class ScheduledItem
    {
        private EntityKey _key;
        private string _entityDef;
        private ScheduleType _scheduleType;
        private Schedule _initialSchedule;
        private Schedule _recurringSchedule;
        private DateTime _nextRun;
        private string _nextRunScript;
        private Int64 _completedRuns;
        private string _runAsUserKey;

        /// <summary>
        /// The key for the scheduled item.
        /// </summary>
        public EntityKey Key
        {
            get { return _key; }
            set { _key = value; }
        }

        /// <summary>
        /// The entity def for the scheduled item.
        /// </summary>
        public string EntityDef
        {
            get { return _entityDef; }
            set { _entityDef = value; }
        }

        /// <summary>
        /// The schedule type for the scheduled item.
        /// </summary>
        /// <seealso cref="ScheduleType"/>
        public ScheduleType ScheduleType
        {
            get { return _scheduleType; }
            set { _scheduleType = value; }
        }

        /// <summary>
        /// The <see cref="Schedule">initial schedule</see> for a <see cref="ScheduledItem"/>.
        /// This schedule defines how and when an action should run.  The initial schedule is used
        /// only until the schedule runs for the first time, at which point the RecurringSchedule
        /// becomes active (if necessary).
        /// </summary>
        public Schedule InitialSchedule
        {
            get { return _initialSchedule; }
            set { _initialSchedule = value; }
        }

        /// <summary>
        /// The <see cref="Schedule">recurring schedule</see> for a <see cref="ScheduledItem"/>.
        /// This schedule defines how often and when an action should run after the initial schedule.
        /// </summary>
        public Schedule RecurringSchedule
        {
            get { return _recurringSchedule; }
            set { _recurringSchedule = value; }
        }

        /// <summary>
        /// The next run of the schedule.
        /// </summary>
        public DateTime NextRun
        {
            get { return _nextRun; }
            set { _nextRun = value; }
        }

        /// <summary>
        /// The next run script of the schedule.
        /// </summary>
        public string NextRunScript
        {
            get { return _nextRunScript; }
            set { _nextRunScript = value; }
        }

        /// <summary>
        /// The number of completed runs of the schedule.
        /// </summary>
        public Int64 CompletedRuns
        {
            get { return _completedRuns; }
            set { _completedRuns = value; }
        }

        /// <summary>
        /// The user to run the scheduled item as.
        /// </summary>
        public string RunAsUserKey
        {
            get { return _runAsUserKey; }
            set { _runAsUserKey = value; }
        }

        /// <summary>
        /// Initializes an empty instance of the <see cref="ScheduledItem"/>
        /// class.
        /// </summary>
        protected ScheduledItem()
        {
            // Only Key is set here. EntityDef, ScheduleType and both schedules are left for the
            // subclass or a loader to fill in.
            this.Key = new EntityKey();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ScheduledItem"/> class,
        /// copying the properties from an existing instance.
        /// </summary>
        protected ScheduledItem(ScheduledItem scheduledItem, bool copyKeys)
        {
            this.EntityDef = scheduledItem.EntityDef;
            this.CompletedRuns = scheduledItem.CompletedRuns;
            this.NextRun = scheduledItem.NextRun;
            this.NextRunScript = scheduledItem.NextRunScript;
            // Copies the key only when asked and when one exists. Otherwise the copy gets a new
            // empty key, as Schedule does.
            this.Key = copyKeys && (scheduledItem.Key != null)
                ? new EntityKey(scheduledItem.Key) : new EntityKey();
            this.ScheduleType = scheduledItem.ScheduleType;
            // A null schedule stays null in the copy. The same copyKeys choice is passed on, so
            // the schedule keys follow the item key.
            if (scheduledItem.InitialSchedule != null)
            {
                this.InitialSchedule = new Schedule(
                    scheduledItem.InitialSchedule, copyKeys);
            }
            if (scheduledItem.RecurringSchedule != null)
            {
                this.RecurringSchedule = new Schedule(
                    scheduledItem.RecurringSchedule, copyKeys);
            }

            this.RunAsUserKey = scheduledItem.RunAsUserKey;
        }

        /// <summary>
        /// Configures the scheduled item based on a string representing the schedule type.
        /// </summary>
        public void SetScheduleType(string scheduleTypeString)
        {
            // The text is parsed into a ScheduleType through EnumHelper. Failure behaviour for
            // text that does not match a value depends on EnumHelper.
            this.ScheduleType = EnumHelper<ScheduleType>.Parse(scheduleTypeString);
        }
    }
}
