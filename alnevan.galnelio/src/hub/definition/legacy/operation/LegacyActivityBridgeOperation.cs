using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.condition;
using alnevan.galnelio.condition.loader;
using alnevan.galnelio.hub.definition.legacy;
using alnevan.galnelio.utility;
using alnevan.galnelio.workflow;
using alnevan.galnelio.workflow.activity;
using alnevan.galnelio.workflow.activity.loader;


namespace alnevan.galnelio.hub.definition.legacy.operation
{
    /// <summary>
    /// This will be used to create activities  on the HubTemplate.
    /// Ex. HubTask or a HubSave
    /// </summary>
    public class LegacyActivityBridgeOperation : LegacyHubOperation
    {
        private string _name;
        private ActivityType _activityType;
        private ActivitySettings _settings;
        private ExecutionMode _mode;
        private List<Conditional> _when;


        /// <summary>
        /// Gets and sets the name of the Activity
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Gets and sets the ActivityType
        /// </summary>
        public ActivityType ActivityType
        {
            get { return _activityType; }
            set { _activityType = value; }
        }

        /// <summary>
        /// Gets and sets the activity settings for the activity
        /// </summary>
        public ActivitySettings Settings
        {
            get { return _settings; }
            set { _settings = value; }
        }

        /// <summary>
        /// Gets and sets the execution mode of the activity
        /// </summary>
        public ExecutionMode Mode
        {
            get { return _mode; }
            set { _mode = value; }
        }

        /// <summary>
        /// Gets and sets the conditionals when setting this activity
        /// </summary>
        public List<Conditional> When
        {
            get { return _when; }
            set { _when = value; }
        }

        /// <summary>
        /// Constructor for the LegacyActivityBridgeOperation
        /// </summary>
        public LegacyActivityBridgeOperation()
        {
            When = new List<Conditional>();
        }

        /// <summary>
        /// Copy constructor. Scalars are copied by value and Settings goes through
        /// ActivitySettingsHelper.Copy with the caller's copyKeys. Each When conditional is
        /// rebuilt, so adding or removing a condition on the copy leaves the source list untouched.
        /// </summary>
        public LegacyActivityBridgeOperation(LegacyActivityBridgeOperation activity,
            bool copyKeys)
        {
            Name = activity.Name;
            ActivityType = activity.ActivityType;
            Mode = activity.Mode;
            Settings =
                ActivitySettingsHelper.Copy(activity.Settings, copyKeys);
            // When is always a new list, even if the source list is null or empty, so a copy never
            // carries a null When.
            When = new List<Conditional>();
            if (activity.When != null && activity.When.Any())
            {
                foreach (var condition in activity.When)
                {
                    When.Add(new Conditional(condition));
                }
            }
        }

        /// <summary>
        /// This will return an Activity in the new Style
        /// </summary>
        /// <returns>Returns the created activity</returns>
        public Activity GetActivity()
        {
            // Builds a separate Activity from this legacy definition. Settings are copied with
            // copyKeys set to true and every conditional is cloned, so later edits to the Activity
            // do not flow back into this operation.
            Activity activity = new Activity();
            activity.Name = Name;
            activity.ActivityType = ActivityType;
            activity.Mode = Mode;
            activity.Settings = ActivitySettingsHelper.Copy(Settings, true);
            activity.When = new List<Conditional>();
            if (When != null && When.Any())
            {
                foreach (var condition in When)
                {
                    activity.When.Add(new Conditional(condition));
                }
            }

            return activity;
        }

        /// <summary>
        /// Copies with keys kept, so the copy keeps the same identity as the source.
        /// </summary>
        public override LegacyHubOperation Copy()
        {
            return new LegacyActivityBridgeOperation(this, true);
        }
    }

    /// <summary>
    /// This will allow the loader to load a legacyActivityBridgeOperation
    /// to the XML
    /// </summary>
    public class LegacyActivityBridgeOperationLoader
    {

        /// <summary>
        /// Creates an instance of the LegacyActivityBridgeOperation
        /// </summary>
        public LegacyActivityBridgeOperationLoader()
        {
        }

        /// <summary>
        /// Creates an legacyActivityBridgeOperation object from the XML
        /// </summary>
        /// <param name="activityXml">Activity XML</param>
        /// <param name="activity">LegacyActivityBridgeOperation being created</param>
        public void CreateFromXml(XElement activityXml,
            LegacyActivityBridgeOperation activity)
        {
            // Type has no fallback value here, unlike Mode. An absent or unrecognised Type is left
            // for EnumHelper.Parse to handle.
            activity.ActivityType =
                EnumHelper<ActivityType>.Parse(activityXml.GetString("Type"));
            activity.Name = activityXml.GetString("Name");
            activity.Mode = activityXml.GetEnum("Mode", ExecutionMode.Default);
            //Load activity settings
            XElement settingsXml = activityXml.Element("Settings");
            // Only the first child of Settings is read. A Settings element with no children leaves
            // Settings unchanged rather than setting it to null.
            if (settingsXml != null && settingsXml.Elements().Any())
            {
                ActivitySettingsLoader settingsLoader =
                    new ActivitySettingsLoader();
                activity.Settings =
                    settingsLoader.CreateFromXml(settingsXml.Elements().First());
            }
            //load conditions
            ConditionalLoader whenConditionLoader = new ConditionalLoader();
            XElement whenConditionXml = activityXml.Element("When");
            // With no When element, the list made by the constructor stays in place, so When is
            // empty rather than null after loading.
            if (whenConditionXml != null)
            {
                activity.When =
                    whenConditionLoader.CreateListFromXml(whenConditionXml);
            }
        }

        /// <summary>
        /// Saves the LegacyActivityBridgeOperation object to the XML document 
        /// </summary>
        /// <param name="activity">LegacyActivityBridgeOperation to be serialized</param>
        /// <param name="activityXml">Activity XML</param>
        public void CreateXml(LegacyActivityBridgeOperation activity, XElement activityXml)
        {
            activityXml.SetValue("Type", activity.ActivityType.ToString());
            activityXml.SetValue("Name", activity.Name);
            // Mode is passed with ExecutionMode.Default as the default, so it matches the reader,
            // which falls back to Default when Mode is absent.
            activityXml.SetValue("Mode", activity.Mode, ExecutionMode.Default);
            // Settings is written wrapped in its own element because CreateFromXml reads the first
            // child of Settings.
            if (activity.Settings != null)
            {
                XElement settingsXml = new XElement("Settings");
                settingsXml.Add(new ActivitySettingsLoader().CreateXml(activity.Settings));
                activityXml.Add(settingsXml);
            }
            // An empty When list writes nothing. After reloading it comes back as the
            // constructor's empty list, so the round trip is consistent.
            if(activity.When != null && activity.When.Any())
            {
                ConditionalLoader conditionalLoader = new ConditionalLoader();
                XElement whenConditionals = conditionalLoader.CreateXmlFromList(activity.When, "When");
                activityXml.Add(whenConditionals);
            }
        }
    }
}
