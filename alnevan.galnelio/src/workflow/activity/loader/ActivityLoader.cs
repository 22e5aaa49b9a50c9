/*
 * Reads and writes an Activity as XML by overriding LoaderBase's two hooks. Reading parses the
 * type, name, mode and UseSource values, hands the first child of the Settings element to
 * ActivitySettingsLoader, and loads the When element through ConditionalLoader. Writing mirrors
 * this: it wraps the settings XML in a Settings element and adds When only when conditions exist.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.workflow.activity;
using alnevan.galnelio.common;
using alnevan.galnelio.utility;
using alnevan.galnelio.condition.loader;
using alnevan.galnelio.loader;

namespace alnevan.galnelio.workflow.activity.loader
{
    public class ActivityLoader : LoaderBase<Activity>
    {
        public ActivityLoader()
            : base("Activity", "Activities")
        { }

        protected override void createFromXml(XElement activityXml, Activity activity)
        {
            // Type is parsed with no fallback, unlike Mode and UseSource, which are given
            // ExecutionMode.Default and BooleanType.Default as fallbacks.
            activity.ActivityType = EnumHelper<ActivityType>.Parse(activityXml.GetString("Type"));
            activity.Name = activityXml.GetString("Name");
            activity.Mode = activityXml.GetEnum<ExecutionMode>("Mode", ExecutionMode.Default);
            activity.UseSource = EnumHelper<BooleanType>.Parse(activityXml.GetString("UseSource"), BooleanType.Default);

            XElement settingsNode = activityXml.Element("Settings");
            // Only the first child of Settings is read and any further children are ignored. An
            // unrecognized element name makes ActivitySettingsLoader return null, which then
            // becomes the activity's Settings.
            if ((settingsNode != null) && (settingsNode.Elements().Any()))
            {
                activity.Settings = new ActivitySettingsLoader().CreateFromXml(settingsNode.Elements().First());
            }

            ConditionalLoader conditionalLoader = new ConditionalLoader();

            XElement whenNode = activityXml.Element("When");
            // Without a When element, activity.When is left as it was.
            if (whenNode != null)
            {
                activity.When = conditionalLoader.CreateListFromXml(whenNode);
            }
        }


        protected override void createXml(Activity activity, XElement activityXml)
        {
            activityXml.SetValue("Type", activity.ActivityType.ToString());
            activityXml.SetValue("Name", activity.Name);
            activityXml.SetValue("Mode", activity.Mode, ExecutionMode.Default);
            activityXml.SetValue("UseSource", activity.UseSource, BooleanType.Default);

            if (activity.Settings != null)
            {
                XElement settingsNode = new XElement("Settings");
                settingsNode.Add(new ActivitySettingsLoader().CreateXml(activity.Settings));
                activityXml.Add(settingsNode);
            }

            // An empty condition list is not written, so reading the XML back finds no When
            // element and leaves When unset.
            if ((activity.When != null) && (activity.When.Any()))
            {
                ConditionalLoader conditionalLoader = new ConditionalLoader();
                XElement whenXml = conditionalLoader.CreateXmlFromList(activity.When, "When");
                activityXml.Add(whenXml);
            }
        }
    }
}
