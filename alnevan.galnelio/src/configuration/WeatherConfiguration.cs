using System;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.configuration
{
    /// <summary>
    /// Weather collection settings of a partition: where and when weather is captured.
    /// </summary>
    public class WeatherConfiguration
    {
        public EntityKey Key { get; set; }

        public WeatherCollectionSchedule Schedule { get; set; }

        public string PostalCode { get; set; }

        public bool IsEnabled { get; set; }

        public DateTime LastIntake { get; set; }

        public bool EndDateExists { get; set; }

        public WeatherConfiguration()
        {
            Key = new EntityKey();
            Schedule = new WeatherCollectionSchedule();
        }
    }
}
