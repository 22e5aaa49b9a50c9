/*
 * Wraps a property collection named "Current" that holds two boolean flags, Date and DateTime.
 * Each flag reads as false when unset, and each setter returns the same instance so calls can be
 * chained.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.hub.condition
{
    public class Current : Propertied
    {
        public Current() : base(Names.Current) { }
        public Current(PropertyCollection properties) : base(properties) { }

        public Boolean Date() {
            // An absent Date key gives the default false, so Value is read from a non-null result.
            return Properties.BoolOrDefault(Names.Date, false).Value;
        }

        public Current Date(Boolean date) {
            Properties.Bool(Names.Date, date);
            return this;
        }

        public Boolean DateTime() {
            // Same false default as Date; the two flags are stored under separate keys and are
            // independent.
            return Properties.BoolOrDefault(Names.DateTime, false).Value;
        }

        public Current DateTime(Boolean dateTime) {
            Properties.Bool(Names.DateTime, dateTime);
            return this;
        }
        private static class Names
        {
            public const String Current = "Current";
            public const String Date = "Date";
            public const String DateTime = "DateTime";
        }
    }
}
