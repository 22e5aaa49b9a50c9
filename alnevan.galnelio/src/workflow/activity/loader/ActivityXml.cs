/*
 * Seven string keys whose values equal their member names; Activity, Activities, Mode, Name and
 * Type also appear with the same values in WorkflowDefXml.
 */
namespace alnevan.galnelio.workflow.activity.loader
{
    /// <summary>
    /// Defines the XML tags comprising an Activity.
    /// </summary>
    public static class ActivityXml
    {
        public const string Activity = "Activity";
        public const string Activities = "Activities";
        public const string UseSource = "UseSource";
        public const string Mode = "Mode";
        public const string Name = "Name";
        public const string Settings = "Settings";
        public const string Type = "Type";
    }
}
