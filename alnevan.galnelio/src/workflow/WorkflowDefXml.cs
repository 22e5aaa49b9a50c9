/*
 * String keys whose values mostly equal their member names. As consts, they are copied into
 * callers when compiled, so a changed value reaches other assemblies only after a rebuild.
 */
namespace alnevan.galnelio.workflow
{
    /// <summary>
    /// The XML tags comprising a WorkflowDef.
    /// </summary>
    public static class WorkflowDefXml
    {
        /// <summary>
        /// Singular and plural pairs such as Action/Actions, Activity/Activities, Guard/Guards,
        /// StepTransition/StepTransitions and WorkflowDef/WorkflowDefs are distinct keys.
        /// </summary>
        public const string Action = "Action";
        public const string ActivityExecutionMode = "ActivityExecutionMode";
        public const string Actions = "Actions";
        /// <summary>
        /// Activity and Activities have the same values as the same-named constants in ActivityXml,
        /// but they are separate constants.
        /// </summary>
        public const string Activities = "Activities";
        public const string Activity = "Activity";
        public const string AppName = "AppName";
        public const string CloseTask = "CloseTask";
        public const string Commands = "Commands";
        public const string Debug = "Debug";
        public const string DocumentEntityDef = "DocumentEntityDef";
        public const string Description = "Description";
        public const string Guards = "Guards";
        public const string Guard = "Guard";
        public const string InflowEntityDefName = "InflowEntityDefName";
        public const string InflowStartActionName = "InflowStartActionName";
        public const string IsRecall = "IsRecall";
        public const string Label = "Label";
        public const string Name = "Name";
        public const string When = "When";
        public const string StartActionLabel = "StartActionLabel";
        public const string StepTransitions = "StepTransitions";
        public const string StepTransition = "StepTransition";
        public const string Actors = "Actors";
        public const string Steps = "Steps";
        public const string Source = "Source";
        public const string SourceEntityDef = "SourceEntityDef";
        public const string DefaultView = "DefaultView";
        public const string Kind = "Kind";
        public const string Target = "Target";
        public const string Type = "Type";
        public const string Version = "Version";
        public const string Where = "Where";
        public const string WorkflowDef = "WorkflowDef";
        public const string WorkflowDefs = "WorkflowDefs";
        public const string WorkflowTrigger = "WorkflowTrigger";
        public const string WorkflowTriggers = "WorkflowTriggers";
        /// <summary>
        /// The values "AutoAction" and "AutoActions" lack the WorkFlow prefix of the member names;
        /// the same AutoActions value also appears in ActivitySettingsXml.
        /// </summary>
        public const string WorkFlowAutoAction = "AutoAction";
        public const string WorkFlowAutoActions = "AutoActions";
        public const string Mode = "Mode";
        public const string MaintenanceViews = "MaintenanceViews";
        public const string Resources = "Resources";
        /// <summary>
        /// HubDef and WorkflowDefMigration are the only dotted values here, each being
        /// "WorkflowDef." followed by its member name.
        /// </summary>
        public const string HubDef = "WorkflowDef.HubDef";
        public const string WorkflowDefMigration = "WorkflowDef.WorkflowDefMigration";
    }
}
