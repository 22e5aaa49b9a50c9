/*
 * Const names for a scheduled item's fields: key, entity type, schedule type, its initial and
 * recurring schedules, next run, completed runs and next-run script.
 */
using System;

namespace alnevan.galnelio.scheduling.loader {

    public static class ScheduledItemXml {
        public  const String Key = "Key";
        public  const String EntityDef = "EntityDef";
        public  const String ScheduleType = "ScheduleType";
        public  const String InitialSchedule = "InitialSchedule";
        public  const String RecurringSchedule = "RecurringSchedule";
        public  const String NextRun = "NextRun";
        public  const String CompletedRuns = "CompletedRuns";
        public  const String NextRunScript = "NextRunScript";
    }
}
