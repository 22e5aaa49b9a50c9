/*
 * Maps a Schedule to and from XML under Schedule and Schedules. It handles an optional Key element
 * through an EntityKeyLoader bound to this loader's Session, the From and Expiration dates, five
 * offsets and the time-alignment settings. Both methods use the same element names field by field,
 * so written XML reads back into the same fields.
 */
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.utility;
using alnevan.galnelio.loader;
using alnevan.galnelio.entity.loader;

namespace alnevan.galnelio.scheduling.loader
{
    public class ScheduleLoader : LoaderBase<Schedule>
    {
        public ScheduleLoader() : base("Schedule", "Schedules") 
        {
        }

        protected override void createFromXml(XElement scheduleXml, Schedule schedule)
        {
            var keyXml = scheduleXml.Element("Key");

            if (keyXml != null)
            {
                schedule.Key = new EntityKeyLoader(base.Session).CreateFromXml(keyXml);
            }

            schedule.From = scheduleXml.GetDateTime("From");
            schedule.MinuteOffset = scheduleXml.GetLong("MinuteOffset");
            // HourOffset is stored under the name Offset, and createXml writes it under that name
            // too, so both sides must change together to keep existing XML readable.
            schedule.HourOffset = scheduleXml.GetLong("Offset");
            schedule.DayOffset = scheduleXml.GetLong("DayOffset");
            schedule.WeekOffset = scheduleXml.GetLong("WeekOffset");
            schedule.MonthOffset = scheduleXml.GetLong("MonthOffset");
            schedule.Expiration = scheduleXml.GetDateTime("Expiration");
            schedule.UsesAlignment = scheduleXml.GetBool("UseTimeAlignment", false);
            schedule.ResetTimeOffset = scheduleXml.GetBool("ResetTimeOffset", false);
            // TimeAlignmentType.Default is the fallback passed to the parser for this text.
            schedule.AlignmentType = EnumHelper<TimeAlignmentType>.Parse(scheduleXml.GetString("AlignmentType"), TimeAlignmentType.Default);
        }

        protected override void createXml(Schedule schedule, XElement scheduleXml)
        {
            if (schedule.Key != null)
            {
                scheduleXml.Add(new EntityKeyLoader(base.Session).CreateXml(schedule.Key));
            }

            scheduleXml.SetValue("From", schedule.From);
            scheduleXml.SetValue("MinuteOffset", schedule.MinuteOffset);
            scheduleXml.SetValue("Offset", schedule.HourOffset);
            scheduleXml.SetValue("DayOffset", schedule.DayOffset);
            scheduleXml.SetValue("WeekOffset", schedule.WeekOffset);
            scheduleXml.SetValue("MonthOffset", schedule.MonthOffset);
            scheduleXml.SetValue("Expiration", schedule.Expiration);
            scheduleXml.SetValue("UseTimeAlignment", schedule.UsesAlignment, false);
            scheduleXml.SetValue("ResetTimeOffset", schedule.ResetTimeOffset, false);
            // The enum is written as its name via ToString, the text form the parser reads back.
            scheduleXml.SetValue("AlignmentType", schedule.AlignmentType.ToString());
        }
    }
}
