/*
 * A directive named "Task" that keeps a task definition, an actors string and a minimum
 * participant count in its own properties. It also holds an optional Sourcing object, built from
 * the nested From collection when properties are set.
 */
using alnevan.galnelio.hub.definition.form.action;
using alnevan.galnelio.property;
using System;
using System.Threading.Tasks;

namespace alnevan.galnelio.hub.definition.directive
{
    public class TaskDirective : Directive
    {
        private Sourcing _from;

        public String TaskDef()
        {
            return Properties.String(Names.TaskDef);
        }

        public TaskDirective TaskDef(String taskDef)
        {
            Properties.String(Names.TaskDef, taskDef);
            return this;
        }

        public String Actors()
        {
            return Properties.String(Names.Actors);
        }

        public TaskDirective Actors(String actors)
        {
            Properties.String(Names.Actors, actors);
            return this;
        }

        public Int32 MinimumParticipants()
        {
            // Reads as 1 when MinimumParticipants is unset.
            return Properties.IntOrDefault(Names.MinimumParticipants, 1).Value;
        }

        public TaskDirective MinimumParticipants(Int32 participantCount)
        {
            Properties.Int(Names.MinimumParticipants, participantCount);
            return this;
        }

        /// <summary>
        /// This class has no setter for From; the field is filled only from stored properties in
        /// onPropertiesSet, and stays null if no From collection was present.
        /// </summary>
        public Sourcing From()
        {
            return _from;
        }

        protected override void onPropertiesSet()
        {
            // The From wrapper is built before base.onPropertiesSet runs, the reverse of the order
            // used by the other directives shown here.
            PropertyCollection props = Properties.Properties(Names.From);
            if (props != null) {
                _from = new Sourcing(props);
            }
            base.onPropertiesSet();
        }


        public TaskDirective() : base(Names.Task) { }
        public TaskDirective(PropertyCollection properties) : base(properties) { }

        private static class Names
        {
            public const String Task = "Task";
            public const String Actors = "Actors";
            public const String TaskDef = "TaskDef";
            public const String MinimumParticipants = "MinimumParticipants";
            public const String From = "From";
        }
    }
}
