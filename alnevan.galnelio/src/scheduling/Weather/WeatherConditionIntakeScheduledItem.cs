namespace alnevan.galnelio.scheduling.Weather
{
    /// <summary>
    /// A scheduled item for Weather Conditions Intake runs.
    /// </summary>
    public class WeatherConditionIntakeScheduledItem : ScheduledItem
    {
        /// <summary>
        /// Initializes an instance of the <see cref="WeatherConditionIntakeScheduledItem"/> class.
        /// </summary>
        public WeatherConditionIntakeScheduledItem()
        {
            // This entity def string identifies the item type, so it has to match the type name
            // used where these items are stored.
            this.EntityDef = "alnevan_Scheduling.alnevan_WeatherConditionIntakeScheduledItem";
            this.ScheduleType = ScheduleType.Recurring;
        }
    }
}
