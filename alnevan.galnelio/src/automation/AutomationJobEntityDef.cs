namespace alnevan.galnelio.automation
{
    /// <summary>
    /// Definition for the AutomationJob Entity Type
    /// </summary>
    public class AutomationJobEntityDef
    {
        /// <summary>
        /// The name of the AutomationJob Entity Type integration instance
        /// </summary>
        public const string AutomationJob = "alnevan_Automation.alnevan_AutomationJob";
    }
}
