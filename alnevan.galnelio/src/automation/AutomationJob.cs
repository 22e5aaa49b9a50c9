using System;
using alnevan.galnelio.entity;
using alnevan.galnelio.parameter;
using alnevan.galnelio.scheduling;

namespace alnevan.galnelio.automation
{
    /// <summary>
    /// AutomationJob entity
    /// </summary>
    public class AutomationJob : ScheduledItem
    {
        private string _scriptName;
        private ParameterCollection _parameters;
        private bool _isEnabled;
        private Entity _contextUser;
        private string _description;
        private bool _noEndDate;
        private FrequencyType _frequency;
        private TimeSpan _frequencyNumber;
        private FrequencyNumberType _frequencyNumbersType;
        private DateTime _startDate;
        private DateTime _endDate;
        private DateTime _dailyStartTime;
        private DateTime _dailyEndTime;
        private bool _recursMonday;
        private bool _recursTuesday;
        private bool _recursWednesday;
        private bool _recursThursday;
        private bool _recursFriday;
        private bool _recursSaturday;
        private bool _recursSunday;
        private OccurrenceType _occurs;
        private Month _month; 

        /// <summary>
        /// Initializes a new instance of the <see cref="AutomationJob"/> class.
        /// </summary>
        public AutomationJob()
        {
            // The default constructor always provides an empty collection so callers can add
            // parameters without a null check.
            Parameters = new ParameterCollection();
            EntityDef = AutomationJobEntityDef.AutomationJob;
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="AutomationJob" /> class.
        /// </summary>
        /// <param name="automationJob">The automation job.</param>
        /// <param name="copyKeys">if set to <c>true</c> [copy keys].</param>
        public AutomationJob(AutomationJob automationJob, bool copyKeys)
            : base(automationJob, copyKeys)
        {
            // Copy constructor: base handles the ScheduledItem state and keys according to
            // copyKeys; this part copies job settings.
            ScriptName = automationJob.ScriptName;
            // Each Parameter is cloned into a new collection so edits to the copy's parameters do
            // not reach the source job; a null source collection yields an empty one.
            Parameters = new ParameterCollection();
            if (automationJob.Parameters != null)
            {
                foreach (Parameter param in automationJob.Parameters)
                {
                    Parameters.Add(new Parameter(param));
                }
            }
            IsEnabled = automationJob.IsEnabled;
            Description = automationJob.Description;
            // The context user is copied through the Entity copy constructor with true, so the
            // copy gets its own Entity object instead of sharing the source's.
            ContextUser = new Entity(automationJob.ContextUser, true);
            NoEndDate = automationJob.NoEndDate;
            // FrequencyNumber is a TimeSpan and the date fields are DateTime values, so plain
            // assignment already gives independent copies.
            FrequencyNumber = automationJob.FrequencyNumber;
            FrequencyNumbersType = automationJob.FrequencyNumbersType;
            StartDate = automationJob.StartDate;
            EndDate = automationJob.EndDate;
            DailyStartTime = automationJob.DailyStartTime;
            DailyEndTime = automationJob.DailyEndTime;
            Occurs = automationJob.Occurs;
            // Frequency decides which of the later fields apply: weekday flags for weekly, Occurs
            // for monthly, Month for yearly.
            Frequency = automationJob.Frequency;
            Month = automationJob.Month; 
            RecursMonday = automationJob.RecursMonday;
            RecursTuesday = automationJob.RecursTuesday;
            RecursWednesday = automationJob.RecursWednesday;
            RecursThursday = automationJob.RecursThursday;
            RecursFriday = automationJob.RecursFriday;
            RecursSaturday = automationJob.RecursSaturday;
            RecursSunday = automationJob.RecursSunday;
        }

        #region Serializable properties

        /// <summary>
        /// Gets or sets the name of the script.
        /// </summary>
        /// <value>
        /// The name of the script.
        /// </value>
        public string ScriptName
        {
            get { return _scriptName; }
            set { _scriptName = value; }
        }

        /// <summary>
        /// Gets or sets the parameters.
        /// </summary>
        /// <value>
        /// The parameters.
        /// </value>
        public ParameterCollection Parameters
        {
            get { return _parameters; }
            set { _parameters = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is enabled.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is enabled; otherwise, <c>false</c>.
        /// </value>
        public bool IsEnabled
        {
            get { return _isEnabled; }
            set { _isEnabled = value; }
        }

        /// <summary>
        /// Gets or sets the context user.
        /// </summary>
        /// <value>
        /// The context user.
        /// </value>
        public Entity ContextUser
        {
            get { return _contextUser; }
            set { _contextUser = value; }
        }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [no end date].
        /// </summary>
        /// <value>
        /// <c>true</c> if [no end date]; otherwise, <c>false</c>.
        /// </value>
        public bool NoEndDate
        {
            // When true, EndDate is kept but presumably not meant to bound the schedule; nothing
            // in this class enforces that.
            get { return _noEndDate; }
            set { _noEndDate = value; }
        }

        /// <summary>
        /// Stores the type of the reccurrence of the job (From the FrequencyType enum)
        /// </summary>
        public FrequencyType Frequency
        {
            // Read by IsDaily, IsWeekly, IsMonthly and IsYearly; exactly one of those is true only
            // when Frequency holds one of those four values.
            get { return _frequency; }
            set { _frequency = value; }
        }

        /// <summary>
        /// Gets or sets the frequency number.
        /// </summary>
        /// <value>
        /// The frequency number.
        /// </value>
        public TimeSpan FrequencyNumber
        {
            // A TimeSpan, unlike the integer-like name suggests; its meaning is paired with
            // FrequencyNumbersType.
            get { return _frequencyNumber; }
            set { _frequencyNumber = value; }
        }

        /// <summary>
        /// Gets or sets the type of the frequency number.
        /// </summary>
        /// <value>
        /// The type of the frequency number.
        /// </value>
        public FrequencyNumberType FrequencyNumbersType
        {
            get { return _frequencyNumbersType; }
            set { _frequencyNumbersType = value; }
        }

        /// <summary>
        /// Gets or sets the start date.
        /// </summary>
        /// <value>
        /// The start date.
        /// </value>
        public DateTime StartDate
        {
            get { return _startDate; }
            set { _startDate = value; }
        }

        /// <summary>
        /// Gets or sets the end date.
        /// </summary>
        /// <value>
        /// The end date.
        /// </value>
        public DateTime EndDate
        {
            get { return _endDate; }
            set { _endDate = value; }
        }

        /// <summary>
        /// Gets or sets the daily start time.
        /// </summary>
        /// <value>
        /// The daily start time.
        /// </value>
        public DateTime DailyStartTime
        {
            get { return _dailyStartTime; }
            set { _dailyStartTime = value; }
        }

        /// <summary>
        /// Gets or sets the daily end time.
        /// </summary>
        /// <value>
        /// The daily end time.
        /// </value>
        public DateTime DailyEndTime
        {
            get { return _dailyEndTime; }
            set { _dailyEndTime = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [recurs monday].
        /// </summary>
        /// <value>
        /// <c>true</c> if [recurs monday]; otherwise, <c>false</c>.
        /// </value>
        public bool RecursMonday
        {
            // The seven weekday flags are independent; all false is allowed here and no check ties
            // them to a weekly Frequency.
            get { return _recursMonday; }
            set { _recursMonday = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [recurs tuesday].
        /// </summary>
        /// <value>
        /// <c>true</c> if [recurs tuesday]; otherwise, <c>false</c>.
        /// </value>
        public bool RecursTuesday
        {
            get { return _recursTuesday; }
            set { _recursTuesday = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [recurs wednesday].
        /// </summary>
        /// <value>
        /// <c>true</c> if [recurs wednesday]; otherwise, <c>false</c>.
        /// </value>
        public bool RecursWednesday
        {
            get { return _recursWednesday; }
            set { _recursWednesday = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [recurs thursday].
        /// </summary>
        /// <value>
        /// <c>true</c> if [recurs thursday]; otherwise, <c>false</c>.
        /// </value>
        public bool RecursThursday
        {
            get { return _recursThursday; }
            set { _recursThursday = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [recurs friday].
        /// </summary>
        /// <value>
        /// <c>true</c> if [recurs friday]; otherwise, <c>false</c>.
        /// </value>
        public bool RecursFriday
        {
            get { return _recursFriday; }
            set { _recursFriday = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [recurs saturday].
        /// </summary>
        /// <value>
        /// <c>true</c> if [recurs saturday]; otherwise, <c>false</c>.
        /// </value>
        public bool RecursSaturday
        {
            get { return _recursSaturday; }
            set { _recursSaturday = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [recurs sunday].
        /// </summary>
        /// <value>
        /// <c>true</c> if [recurs sunday]; otherwise, <c>false</c>.
        /// </value>
        public bool RecursSunday
        {
            get { return _recursSunday; }
            set { _recursSunday = value; }
        }

        /// <summary>
        /// Stores the field of the cycle when the job is defined as monthly (From the OccurrenceType enum)
        /// </summary>
        public OccurrenceType Occurs
        {
            // Only meaningful for a monthly Frequency, yet it is stored and copied for every job.
            get { return _occurs; }
            set { _occurs = value; }
        }

        /// <summary>
        /// Stores the month for the recurrence of a yearly cycle
        /// </summary>
        public Month Month
        {
            // Only meaningful for a yearly Frequency, yet it is stored and copied for every job.
            get { return _month; }
            set { _month = value; }
        }

        #endregion

        #region Non-Serializable Properties

        /// <summary>
        /// Gets a value indicating whether this instance is weekly.
        /// </summary> 
        public bool IsWeekly
        {
            // Computed from Frequency, not stored, so it always agrees with the current Frequency
            // value.
            get { return (Frequency == FrequencyType.Weekly); }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is daily.
        /// </summary> 
        public bool IsDaily
        {
            get { return (Frequency == FrequencyType.Daily); }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is monthly.
        /// </summary>
        public bool IsMonthly
        {
            get { return (Frequency == FrequencyType.Monthly); }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is yearly.
        /// </summary>
        public bool IsYearly
        {
            get { return (Frequency == FrequencyType.Yearly); }
        }

        #endregion
    }
}
