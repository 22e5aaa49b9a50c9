/*
 * Describes an event directive with a name, a direction string and a propagation flag. Each is
 * read from and written to the property collection under its own key, and the setters return the
 * directive for chaining.
 */
using System;
using alnevan.galnelio.property;
namespace alnevan.galnelio.hub.definition.directive
{
    public class EventDirective : Directive
    {
        public String Name()
        {
            return Properties.String(Names.Name);
        }

        public EventDirective Name(String name)
        {
            Properties.String(Names.Name, name);
            return this;
        }

        public String Direction()
        {
            return Properties.String(Names.Direction);
        }

        public EventDirective Direction(String direction)
        {
            Properties.String(Names.Direction, direction);
            return this;
        }

        /// <summary>
        /// Falls back to false when the flag was never stored. A directive without the
        /// DisablePropagation key therefore reports false.
        /// </summary>
        public Boolean DisablePropagation()
        {
            return Properties.BoolOrDefault(Names.DisablePropagation, false).Value;
        }

        public EventDirective DisablePropagation(Boolean disable)
        {
            Properties.Bool(Names.DisablePropagation, disable);
            return this;
        }

        public EventDirective() :
            base(Names.Event) 
        {}

        public EventDirective(PropertyCollection properties)
        :
            base(properties) 
        {}

        static class Names
        {
            public const string Event = "Event";
            public const string Name = "Name";
            public const string Direction = "Direction";
            public const string DisablePropagation = "DisablePropagation";
        }
    }
}
