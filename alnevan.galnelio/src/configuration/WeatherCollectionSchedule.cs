using System;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.configuration
{

    public class WeatherCollectionSchedule
    {
        public enum Type
        {
            Default = 0,
            IntervalPeriodic = 1,
        }

        public WeatherCollectionSchedule()
        {
            Key = new EntityKey();
        }

        public WeatherCollectionSchedule(WeatherCollectionSchedule rhs, bool copyKeys)
        {
            Key = copyKeys && rhs.Key != null ? new EntityKey(rhs.Key) : new EntityKey();
            ScheduleType = rhs.ScheduleType; 
            CaptureEnd = rhs.CaptureEnd;
            DailyStartTime = rhs.DailyStartTime;
            DailyEndTime = rhs.DailyEndTime;
            Periodicity = rhs.Periodicity;
            TimeZoneId = rhs.TimeZoneId;
        }

        public bool IsCapturing()
        { 
            // Compares the local date with the date part of CaptureEnd, so capture lasts through
            // the whole end day.
            return DateTime.Today <= CaptureEnd.Date;
        }

        public bool UpdateRequired(DateTime lastUpdate)
        {
            // UTC is used for the window check, while IsCapturing uses the local date.
            var now = DateTime.UtcNow;

            // check capture timeframe
            if (!IsCapturing())
                return false;

            if (ScheduleType == Type.Default || ScheduleType == Type.IntervalPeriodic)
            {
                if (!rangeCheck(DailyStartTime, DailyEndTime, now ))
                    return false;
                // Due once the last update plus the period is at or before now; with a one hour
                // period and a last update at 10:00, an update is due from 11:00.
                return lastUpdate.Add(Periodicity) <= now;
            }
            return false;
        }

        protected bool rangeCheck(DateTime dailyStartUtc, DateTime dailyEndUtc, DateTime target)
        {
            // Compares the properties rather than the arguments; UpdateRequired passes the same
            // values, so they agree here.
            if (DailyStartTime == DailyEndTime)
            {
                // no defined time range: the check passes unless a 24 hour cadence is asked for,
                // in which case the target needs to be at or past the daily end time of day
                return (Periodicity.TotalHours != 24d) || target.TimeOfDay >= DailyEndTime.TimeOfDay;
            }
            // Both ends are inclusive and only the times of day are compared, so a window set on
            // an earlier day holds every day.
            return ((target.TimeOfDay >= dailyStartUtc.TimeOfDay) && (target.TimeOfDay <= dailyEndUtc.TimeOfDay));
        }

        public EntityKey Key
        { get; set; }

        public Type ScheduleType
        {
            get;
            set;
        }


        public DateTime CaptureEnd
        {
            get;
            set;
        }


        public DateTime DailyStartTime
        {
            get;
            set;
        }


        public DateTime DailyEndTime
        {
            get;
            set;
        }


        public Byte TimeZoneId
        {
            get;
            set;
        }

        public TimeSpan Periodicity
        {
            get;
            set;
        }
    }
}
