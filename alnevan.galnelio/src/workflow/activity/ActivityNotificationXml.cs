namespace alnevan.galnelio.workflow.activity
{
    /// <summary>
    /// Defines the XML tags for ActivityNotification messages.
    /// </summary>
    public static class ActivityNotificationXml
    {
        /// <summary>
        /// The begin date is read through the BeginDateType and BeginDateAttribute tags.
        /// </summary>
        public const string BeginDateType = "BeginDateType";
        public const string BeginDateAttribute = "BeginDateAttribute";
        public const string ActivityNotification = "ActivityNotification";
        public const string ActivityNotifications = "ActivityNotifications";
    }
}
