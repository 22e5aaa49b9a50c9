/*
 * Describes an event handler: an event name string and an ordered list of directives. The
 * directives collection is cached in _directives. It is loaded once by the PropertyCollection
 * constructor, which OnEvent uses instead of an onPropertiesSet override. Otherwise it is created
 * lazily by Directive or IBuild.Prepare through createDirectives.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;

namespace alnevan.galnelio.hub.definition
{
    public class OnEvent : Propertied, IBuild
    {
        private DirectiveCollection _directives;

        private static class Names
        {
            public const string OnEvent = "OnEvent";
            public const string Event = "Event";
            public const string Directives = "Directives";
        }

        //
        // Event
        //
        public string Event()
        {
            return Properties.String(Names.Event);
        }

        public OnEvent Event(string @event)
        {
            Properties.String(Names.Event, @event);
            return this;
        }

        //
        // Directives
        //
        public IOrdered<Directive> Directives()
        {
            // Falls back to OrderedHelper's Empty list when no directives collection exists, so
            // the result is never null.
            return (IOrdered<Directive>)_directives ?? OrderedHelper<Directive>.Empty;
        }
        public OnEvent Directive(Directive directive)
        {
            // The null check in createDirectives means repeated adds reuse one collection built
            // over Properties.New(Names.Directives).
            createDirectives();
            _directives.Add(directive);
            return this;
        }
        private void createDirectives()
        {
            if (_directives == null)
            {
                _directives = new DirectiveCollection(Properties.New(Names.Directives));
            }
        }
        /// <summary>
        /// Dereferences _directives directly, so a directive must have been added, Prepare called
        /// or a Directives block stored first.
        /// </summary>
        public OnEvent RemoveDirective(Directive directive)
        {
            _directives.Remove(directive);
            return this;
        }

        /// <summary>
        /// Guarantees a directives collection exists, even when empty.
        /// </summary>
        void IBuild.Prepare()
        {
            createDirectives();
        }

        public OnEvent() : base(Names.OnEvent) { }
        public OnEvent(PropertyCollection properties) : base(properties)
        {
            // Only a stored Directives block is wrapped; without one the field stays null until
            // createDirectives runs.
            PropertyCollection actionsPC = Properties.Properties(Names.Directives);
            if (actionsPC != null)
                _directives = new DirectiveCollection(actionsPC);
        }
    }
}
