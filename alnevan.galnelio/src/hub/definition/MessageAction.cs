using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;

namespace alnevan.galnelio.hub.definition
{
    /// <summary>
    /// Action offered on a message, with optional directives to run and display settings for when
    /// it is used as a command.
    /// </summary>
    public class MessageAction : Propertied, IBuild
    {
        private static class Names
        {
            public const string MessageAction = "MessageAction";
            public const string Description = "Description";
            public const string Name = "Name";
            public const string Label = "Label";
            public const string Directives = "Directives";
            public const string ResultMessage = "ResultMessage";
            public const string NavigateLink = "NavigateLink";
        }

        /// <summary>
        /// Stays null until a directive is added, stored directives are loaded, or Prepare runs.
        /// </summary>
        private DirectiveCollection _directives;

        #region Property Methods
        //
        // Description
        //
        public string Description()
        {
            return Properties.String(Names.Description);
        }
        public MessageAction Description(string description)
        {
            Properties.String(Names.Description, description);
            return this;
        }
        //
        // Name
        //
        public string Name()
        {
            return Properties.String(Names.Name);
        }
        public MessageAction Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }
        //
        // Label
        //
        public string Label()
        {
            return Properties.String(Names.Label);
        }
        public MessageAction Label(string label)
        {
            Properties.String(Names.Label, label);
            return this;
        }
        //
        // ResultMessage
        //
        /// <summary>
        /// Used when property is being used as a Command.  This property names a MessageResult for displaying
        /// a message on the user's agent after the command is executed.  The MessageResult.Name property
        /// must be specified here.
        /// </summary>
        public string ResultMessage()
        {
            return Properties.String(Names.ResultMessage);
        }
        public MessageAction ResultMessage(string resultMessage)
        {
            Properties.String(Names.ResultMessage, resultMessage);
            return this;
        }
        //
        // NavigateLink
        //
        /// <summary>
        /// Used when message action will be used as a command (e.g, a MessageForExistingEntity).
        /// This flag will cause a link to be made part of the displayed message.  When command
        /// is executed, the browser will be directed to the associated item or entity instance.
        /// </summary>
        public bool NavigateLink()
        {
            // Unset reads as false, so the nullable result always has a value here.
            return Properties.BoolOrDefault(Names.NavigateLink, false).Value;
        }
        public MessageAction NavigateLink(bool navigateLink)
        {
            Properties.Bool(Names.NavigateLink, navigateLink);
            return this;
        }
        //
        // Directives
        //
        public MessageAction Directive(Directive directive)
        {
            // Creates the Directives block on first use so the added directive is stored with this
            // action.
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
        public MessageAction RemoveDirective(Directive directive)
        {
            // Needs the directives collection to exist; a directive is added first or loaded from
            // storage.
            _directives.Remove(directive);
            return this;
        }
        public IOrdered<Directive> Directives()
        {
            // The cast lets the null-coalescing operator pick the common IOrdered type; an unset
            // list reads as empty.
            return (IOrdered<Directive>)_directives ?? OrderedHelper<Directive>.Empty;
        }
        #endregion

        public MessageAction() : base(Names.MessageAction) { }
        public MessageAction(PropertyCollection propertyCollection) : base(propertyCollection) { }

        /// <summary>
        /// Reloads the directive wrapper from the stored Directives block when the property store
        /// is assigned.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            PropertyCollection directivesPropertyCollection = Properties.Properties(Names.Directives);
            if (directivesPropertyCollection != null)
                _directives = new DirectiveCollection(directivesPropertyCollection);
        }

        /// <summary>
        /// Builder hook that always creates a Directives block, even an empty one.
        /// </summary>
        void IBuild.Prepare()
        {
            createDirectives();
        }
    }
}
