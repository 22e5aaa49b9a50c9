/*
 * Defines a directive that holds three strings: an actors list and two event names, keyed
 * HasAccountEvent and NoAccountEvent. Each getter reads its string from the shared property
 * collection under a fixed key. Each setter writes the string back and returns the directive, so
 * calls can be chained.
 */
using System;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.directive
{
    public class AccountStatusEventDirective : Directive
    {

        public String Actors()
        {
            return Properties.String(Names.Actors);
        }

        public AccountStatusEventDirective Actors(String actors)
        {
            Properties.String(Names.Actors, actors);
            return this;
        }
        
        public String HasAccountEvent()
        {
            return Properties.String(Names.HasAccountEvent);
        }

        public AccountStatusEventDirective HasAccountEvent(String hasAccountEvent)
        {
            Properties.String(Names.HasAccountEvent, hasAccountEvent);
            return this;
        }

        public String NoAccountEvent()
        {
            return Properties.String(Names.NoAccountEvent);
        }

        public AccountStatusEventDirective NoAccountEvent(String noAccountEvent)
        {
            Properties.String(Names.NoAccountEvent, noAccountEvent);
            return this;
        }

        /// <summary>
        /// Builds an empty directive named by the AccountStatusEvent key. The other constructor
        /// wraps an existing property collection instead.
        /// </summary>
        public AccountStatusEventDirective()
        :
            base(Names.AccountStatusEvent) 
        {}

        public AccountStatusEventDirective(PropertyCollection properties)
        :
            base(properties) 
        {}

        /// <summary>
        /// These key strings both name the directive and store its values. Renaming one changes
        /// where values are written and read.
        /// </summary>
        static class Names
        {
            public const string AccountStatusEvent = "AccountStatusEvent";
            public const string Actors = "Actors";
            public const string HasAccountEvent = "HasAccountEvent";
            public const string NoAccountEvent = "NoAccountEvent";
        }
    }
}
