/*
 * A directive named "TaskClose" that holds a Tasks string, a CloseChildrenOnly flag and a MapFrom
 * source, all stored directly in its property collection behind chainable setters.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.hub.definition.directive
{
    public class TaskCloseDirective : Directive
    {
        public String Tasks()
        {
            // Returns whatever Properties.String gives for an unset key; no default is applied
            // here.
            return Properties.String(Names.Tasks);
        }

        public TaskCloseDirective Tasks(String tasks)
        {
            Properties.String(Names.Tasks, tasks);
            return this;
        }
        public Boolean CloseChildrenOnly()
        {
            // Reads as false when unset.
            return Properties.BoolOrDefault(Names.CloseChildrenOnly, false).Value;
        }

        public TaskCloseDirective CloseChildrenOnly(Boolean closeChildrenOnly)
        {
            Properties.Bool(Names.CloseChildrenOnly, closeChildrenOnly);
            return this;
        }

        public MapFrom From()
        {
            // Reads as MapFrom.Default when unset, the same fallback MapDirective uses.
            return Properties.EnumOrDefault<MapFrom>(Names.From, MapFrom.Default);
        }

        public TaskCloseDirective From(MapFrom mapFrom)
        {
            Properties.Enum(Names.From, mapFrom);
            return this;
        }

        public TaskCloseDirective() : base(Names.TaskClose) { }
        public TaskCloseDirective(PropertyCollection properties) : base(properties) { }

        private static class Names
        {
            public const String TaskClose = "TaskClose";
            public const String Tasks = "Tasks";
            public const String CloseChildrenOnly = "CloseChildrenOnly";
            public const String From = "From";
        }
    }
}
