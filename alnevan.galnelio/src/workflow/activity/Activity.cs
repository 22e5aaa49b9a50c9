using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.condition;
using alnevan.galnelio.common;
using System.Xml.Serialization;

namespace alnevan.galnelio.workflow.activity
{
    /// <summary>
    /// Activity that is used in AdvanceSteps or OnCalculate events.
    /// </summary>
    public class Activity
    {
        /// <summary>
        /// Name.
        /// </summary>
        private string _name;

        /// <summary>
        /// The actitivy type.
        /// </summary>
        private ActivityType _activityType;

        /// <summary>
        /// The activity settings.
        /// </summary>
        private ActivitySettings _settings;

        /// <summary>
        /// The execution mode.
        /// </summary>
        private ExecutionMode _mode;

        /// <summary>
        /// Conditions which must evaluate to true to execute the activity.
        /// </summary>
        private List<Conditional> _when;

        /// <summary>
        /// UseSource
        /// </summary>
        private BooleanType _useSource;

        /// <summary>
        /// Name of the activity.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Type of activity.
        /// </summary>
        public ActivityType ActivityType
        {
            get { return _activityType; }
            set { _activityType = value; }
        }

        /// <summary>
        /// Settings specific to the activity type.
        /// </summary>
        public ActivitySettings Settings
        {
            get { return _settings; }
            set { _settings = value; }
        }

        /// <summary>
        /// Defines whether the platform, Event/Validation Service or Legacy Enterprise Service (if applicable) will execute activity.
        /// </summary>
        public ExecutionMode Mode
        {
            get { return _mode; }
            set { _mode = value; }
        }

        /// <summary>
        /// Conditions which must evaluate to true to execute the activity.
        /// </summary>
        public List<Conditional> When
        {
            get { return _when; }
            set { _when = value; }
        }

        /// <summary>
        /// Indicates whether or not the workflow event must use the source of the event.
        /// </summary>
        public BooleanType UseSource
        {
            get { return _useSource; }
            set { _useSource = value; }
        }

        /// <summary>
        /// Constructs a new object.
        /// </summary>
        public Activity()
        {
            // When starts out non-null so that conditions can be added without a null check.
            When = new List<Conditional>();
        }

        /// <summary>
        /// Creates a copy of the activity.
        /// </summary>
        /// <param name="activity">The activity to copy.</param>
        /// <param name="copyKeys">If true copies entity keys.</param>
        public Activity(Activity activity, bool copyKeys)
        {
            // Name, type, mode and flag are copied by value; the settings and conditions are
            // deep-copied below.
            Name = activity.Name;
            ActivityType = activity.ActivityType;
            Mode = activity.Mode;
            UseSource = activity.UseSource;

            // Copy returns null for null settings or for a settings type it does not recognise, so
            // the copy can end up without settings.
            Settings = ActivitySettingsHelper.Copy(activity.Settings, copyKeys);

            // A null When on the source still gives an empty list on the copy.
            When = new List<Conditional>();
            if (activity.When != null &&
                activity.When.Any())
            {
                foreach (Conditional conditional in activity.When)
                {
                    // Each Conditional is cloned, so changing the copy's conditions does not
                    // affect the source.
                    When.Add(new Conditional(conditional));
                }
            }
        }
    }
}
