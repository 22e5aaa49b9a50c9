/*
 * Two static classes, each holding one dotted name constant; these and the scheduled-item name in
 * WeatherEntityDef share the same part before the dot.
 */
using System;

namespace alnevan.galnelio.weather
{
    public static class FieldWireEntityDef
    {
        public const String FieldWireScheduledItem = "alnevan_Scheduling.alnevan_FieldWireScheduledItem";
    }


    public static class PlanGridEntityDef
    {
        public const String PlanGridScheduledItem = "alnevan_Scheduling.alnevan_PlanGridScheduledItem";
    }
}
