/*
 * Describes a relative date made of optional years, months, weeks and days, each stored as a
 * nullable integer. An unset part reads as null, and the evaluator counts it as zero. The
 * evaluator adds years, then months, then weeks and days together to the current UTC date; for
 * example, Weeks 2 and Days -3 move the date by 11 days.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.condition
{
    public class DateOffset : Propertied
    {
        public int? Days()
        {
            // default(int?) makes an absent Days read as null rather than 0, so unset and zero
            // stay distinct here.
            return Properties.IntOrDefault(Names.Days, defaultValue: default(int?));
        }

        public DateOffset Days(int? days)
        {
            Properties.Int(Names.Days, days);
            return this;
        }

        public int? Weeks()
        {
            return Properties.IntOrDefault(Names.Weeks, defaultValue: default(int?));
        }

        public DateOffset Weeks(int? weeks)
        {
            Properties.Int(Names.Weeks, weeks);
            return this;
        }

        public int? Months()
        {
            return Properties.IntOrDefault(Names.Months, defaultValue: default(int?));
        }

        public DateOffset Months(int? months)
        {
            Properties.Int(Names.Months, months);
            return this;
        }

        public int? Years()
        {
            return Properties.IntOrDefault(Names.Years, defaultValue: default(int?));
        }

        public DateOffset Years(int? years)
        {
            Properties.Int(Names.Years, years);
            return this;
        }

        public DateOffset() : base(Names.DateOffset)
        {
        }

        public DateOffset(PropertyCollection properties) : base(properties)
        {
        }

        static class Names
        {
            public const string DateOffset = "DateOffset";
            public const string Days = "Days";
            public const string Weeks = "Weeks";
            public const string Months = "Months";
            public const string Years = "Years";
        }
    }
}
