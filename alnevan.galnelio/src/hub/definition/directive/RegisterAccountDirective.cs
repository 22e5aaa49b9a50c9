/*
 * Describes a register-account directive with three strings kept in the property collection: a
 * completion event name, a result message and an actors list. Each getter reads its key, and each
 * setter writes it and returns the directive for chaining.
 */
using System;
using alnevan.galnelio.property;
namespace alnevan.galnelio.hub.definition.directive
{
    public class RegisterAccountDirective : Directive
    {

        public String CompleteEvent()
        {
            return Properties.String(Names.CompleteEvent);
        }

        public RegisterAccountDirective CompleteEvent(String completeEvent)
        {
            Properties.String(Names.CompleteEvent, completeEvent);
            return this;
        }

        public String RegisteredResultMessage()
        {
            return Properties.String(Names.RegisteredResultMessage);
        }

        public RegisterAccountDirective RegisteredResultMessage(String message)
        {
            Properties.String(Names.RegisteredResultMessage, message);
            return this;
        }

        public String Actors()
        {
            return Properties.String(Names.Actors);
        }

        public RegisterAccountDirective Actors(String actors)
        {
            Properties.String(Names.Actors, actors);
            return this;
        }

        /// <summary>
        /// Starts a fresh collection named RegisterAccount. The overload below wraps properties
        /// that are already stored.
        /// </summary>
        public RegisterAccountDirective()
        :
            base(Names.RegisterAccount) 
        {}

        public RegisterAccountDirective(PropertyCollection properties)
        :
            base(properties) 
        {}

        /// <summary>
        /// Reads and writes use these same keys, so changing one makes values stored under the old
        /// key unreachable through these members.
        /// </summary>
        static class Names
        {
            public const string RegisterAccount = "RegisterAccount";
            public const string CompleteEvent = "CompleteEvent";
            public const string RegisteredResultMessage = "RegisteredResultMessage";
            public const string Actors = "Actors";
        }
    }
}
