/*
 * A directive named "TaskRemove" that stores only a Tasks string in its property collection,
 * returned as stored and set through a chainable setter.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.hub.definition.directive
{
    public class TaskRemoveDirective : Directive
    {
        public String Tasks()
        {
            // Returns whatever Properties.String gives for an unset key; no default is applied
            // here.
            return Properties.String(Names.Tasks);
        }

        public TaskRemoveDirective Tasks(String tasks)
        {
            Properties.String(Names.Tasks, tasks);
            return this;
        }

        public TaskRemoveDirective() : base(Names.TaskRemove) { }
        public TaskRemoveDirective(PropertyCollection properties) : base(properties) { }

        private static class Names
        {
            public const String TaskRemove = "TaskRemove";
            public const String Tasks = "Tasks";
        }
    }
}
