namespace alnevan.galnelio.workflow.activity
{
    /// <summary>
    /// Defines the ActivityNotification EntityDef.
    /// </summary>
    public static class ActivityNotificationEntityDef
    {
        /// <summary>
        /// The form is "module.entity", in the workflow module.
        /// </summary>
        public const string ActivityNotification = "alnevan_Workflow.alnevan_ActivityNotification";
    }
}
