/*
 * Converts a WeatherCollectionSchedule to and from XML through the LoaderBase hooks: the key, the
 * schedule type as an enum string, three DateTime values, a TimeSpan period and a one-byte time
 * zone id.
 */
using System;
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.configuration.loader
{
    public class WeatherCollectionScheduleLoader : LoaderBase<WeatherCollectionSchedule>
    {
        public WeatherCollectionScheduleLoader() : base("WeatherCollectionSchedule", "WeatherCollectionSchedules") { }

        protected override void createFromXml(XElement scheduleXml, WeatherCollectionSchedule schedule)
        {
            // A missing Key element yields a new EntityKey, so Key is set after every load.
            if (scheduleXml.Element("Key") != null)
            {
                var keyLoader = new alnevan.galnelio.entity.loader.EntityKeyLoader();
                schedule.Key = keyLoader.CreateFromXml(scheduleXml.Element("Key"));
            }
            else
                schedule.Key = new alnevan.galnelio.entity.EntityKey();

            // This Parse call gets no default value, unlike the enum reads in SheetLoader and
            // WorkflowTriggerLoader.
            schedule.ScheduleType = EnumHelper<WeatherCollectionSchedule.Type>.Parse(scheduleXml.GetString("ScheduleType"));
            schedule.CaptureEnd = scheduleXml.GetDateTime("CaptureEnd");
            schedule.DailyStartTime = scheduleXml.GetDateTime("DailyStartTime");
            schedule.DailyEndTime = scheduleXml.GetDateTime("DailyEndTime");
            schedule.Periodicity = scheduleXml.GetTimeSpan("Periodicity");
            // The long is cast to byte; in an unchecked context only the low eight bits survive,
            // so a stored 300 would load as 44.
            schedule.TimeZoneId = (byte) scheduleXml.GetLong("TimeZoneId");
        }

        protected override void createXml(WeatherCollectionSchedule schedule, XElement scheduleXml)
        {
            var keyLoader = new alnevan.galnelio.entity.loader.EntityKeyLoader();
             scheduleXml.Add(keyLoader.CreateXml(schedule.Key));
            scheduleXml.SetValue("ScheduleType", EnumHelper<WeatherCollectionSchedule.Type>.ToString(schedule.ScheduleType));


            // Each of these writes passes its type's zero value (DateTime.MinValue, TimeSpan.Zero
            // or 0) as the third argument to SetValue.
            scheduleXml.SetValue("CaptureEnd", schedule.CaptureEnd, DateTime.MinValue);
            scheduleXml.SetValue("DailyStartTime", schedule.DailyStartTime, DateTime.MinValue);
            scheduleXml.SetValue("DailyEndTime", schedule.DailyEndTime, DateTime.MinValue);
            scheduleXml.SetValue("Periodicity", schedule.Periodicity, TimeSpan.Zero);
            scheduleXml.SetValue("TimeZoneId", schedule.TimeZoneId, 0);
        }
    }
}
