/*
 * String keys for activity settings, each value equal to its member name and compiled into callers
 * as a const. Eleven keys end in Settings, as many as ActivityType has members, and ten of them
 * are an ActivityType member name followed by Settings.
 */
namespace alnevan.galnelio.workflow.activity.loader
{
    /// <summary>
    /// Defines the settings for activity configuration.
    /// </summary>
    public static class ActivitySettingsXml
    {
        /// <summary>
        /// These two values match the constants of the same names in ActivityNotificationXml;
        /// Notifications and Notification below are separate keys without the Activity prefix.
        /// </summary>
        public const string ActivityNotifications = "ActivityNotifications";
        public const string ActivityNotification = "ActivityNotification";
        public const string CreateActivityNotificationSettings = "CreateActivityNotificationSettings";
        public const string CreateTaskSettings = "CreateTaskSettings";
        public const string CloseTaskSettings = "CloseTaskSettings";
        public const string ExecuteScriptSettings = "ExecuteScriptSettings";
        public const string SendForSignatureSettings = "SendForSignatureSettings";
        public const string CancelSignatureRequestSettings = "CancelSignatureRequestSettings";
        public const string EntityTransformSettings = "EntityTransformSettings";
        public const string StepTransitionSettings = "StepTransitionSettings";
        public const string InvokeMethodSettings = "InvokeMethodSettings";
        /// <summary>
        /// Unlike the other Settings keys, this value is not an ActivityType member name plus
        /// Settings: the member is WebHookNotification, while this value begins with
        /// WebNotification.
        /// </summary>
        public const string WebNotificationActivitySettings = "WebNotificationActivitySettings";
        /// <summary>
        /// UpdateTask, UpdateTasks and UpdateTaskSettings are three distinct keys that share a
        /// prefix.
        /// </summary>
        public const string UpdateTask = "UpdateTask";
        public const string UpdateTasks = "UpdateTasks";
        public const string UpdateTaskSettings = "UpdateTaskSettings";
        /// <summary>
        /// Same value as Name in ActivityXml, WorkflowDefXml and ViewXml.
        /// </summary>
        public const string Name = "Name";
        public const string Notifications = "Notifications";
        public const string Notification = "Notification";
        public const string NotifyParticipants = "NotifyParticipants";
        public const string AddNavigateLinkToNotification = "AddNavigateLinkToNotification";
        /// <summary>
        /// Same value as WorkflowDefXml.WorkFlowAutoActions.
        /// </summary>
        public const string AutoActions = "AutoActions";
        public const string OnCloseWorkflowForm = "OnCloseWorkflowForm";
        public const string OwnerRole = "OwnerRole";
        public const string OwnerGroup = "OwnerGroup";
        public const string OwnerParticipants = "OwnerParticipants";
        /// <summary>
        /// OverrideParticipantMode and ParticipantMode are separate keys with separate values.
        /// </summary>
        public const string OverrideParticipantMode = "OverrideParticipantMode";
        public const string ParticipantMode = "ParticipantMode";
        public const string Subject = "Subject";
        public const string Body = "Body";
        public const string WorkflowForm = "WorkflowForm";
        public const string WorkflowFormData = "WorkflowFormData";
        public const string EntityTransformName = "EntityTransformName";
        public const string IgnoreSource = "IgnoreSource";
        public const string UpdateEntityHistory = "UpdateEntityHistory";
        public const string SyncFormData= "SyncFormData";
        public const string StepName = "StepName";
        public const string TaskName = "TaskName";
        public const string FileAttributeName = "FileAttributeName";
        public const string PortableViewName = "PortableViewName";
        public const string FileName = "FileName";
        public const string TargetAttributeName = "TargetAttributeName";
        public const string CompletedTargetWorkflowAction = "CompletedTargetWorkflowAction";
        public const string DeclinedTargetWorkflowAction = "DeclinedTargetWorkflowAction";
        public const string UpdateIfExists = "UpdateIfExists";
        public const string FileSource = "FileSource";
        public const string Url = "Url";
        public const string Payload = "Payload";
        public const string ClassName = "ClassName";
        public const string MethodName = "MethodName";
        /// <summary>
        /// Same value as ViewXml.PlatformScript.
        /// </summary>
        public const string PlatformScript = "PlatformScript";
        /// <summary>
        /// Source and Target share values with WorkflowDefXml.Source and WorkflowDefXml.Target,
        /// while TargetStep and TargetAttributeName are separate keys.
        /// </summary>
        public const string Source = "Source";
        public const string Target = "Target";
        public const string TargetStep = "TargetStep";
        /// <summary>
        /// Its value matches the enum name StepTransitionActivityType, not either of that enum's
        /// member names.
        /// </summary>
        public const string StepTransitionActivityType = "StepTransitionActivityType";
        public const string ExitCurrentStep = "ExitCurrentStep";
        public const string CanceledReason = "CanceledReason";
    }
}
