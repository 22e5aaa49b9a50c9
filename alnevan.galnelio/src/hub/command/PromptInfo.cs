/*
 * Describes a prompt attached to a command: a view definition, a label, a result path, a prompt
 * type and an optional view event. The view event is mirrored into a ViewEvent child of Properties
 * and rebuilt in onPropertiesSet. The owning CommandInfo is held only in a field.
 */
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.hub.view;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.command
{
    public class PromptInfo : Propertied
    {
        private CommandInfo _commandInfo;
        private ViewEvent _viewEvent;

        public string ViewDef()
        {
            return Properties.String(Names.ViewDef);
        }

        public PromptInfo ViewDef(string viewDef)
        {
            Properties.String(Names.ViewDef, viewDef);
            return this;
        }

        public string Label()
        {
            return Properties.String(Names.Label);
        }

        public PromptInfo Label(string label)
        {
            Properties.String(Names.Label, label);
            return this;
        }

        public string ResultPath()
        {
            return Properties.String(Names.ResultPath);
        }

        public PromptInfo ResultPath(string resultPath)
        {
            Properties.String(Names.ResultPath, resultPath);
            return this;
        }

        public PromptType Type()
        {
            // An absent type falls back to PromptType.Default.
            return Properties.EnumOrDefault<PromptType>(Names.Type, PromptType.Default);
        }

        public PromptInfo Type(PromptType type)
        {
            Properties.Enum<PromptType>(Names.Type, type);
            return this;
        }

        public CommandInfo CommandInfo()
        {
            return _commandInfo;
        }

        public PromptInfo CommandInfo(CommandInfo commandInfo)
        {
            // Only the field is set and nothing is written to Properties. A PromptInfo rebuilt
            // from stored properties, as CommandInfo.onPropertiesSet does, therefore has no
            // command until this is called again.
            _commandInfo = commandInfo;
            return this;
        }

        public ViewEvent ViewEvent()
        {
            return _viewEvent;
        }

        public PromptInfo ViewEvent(ViewEvent viewEvent)
        {
            _viewEvent = viewEvent;
            // The event's own property collection is stored as the child so it is kept with the
            // prompt; for a null event, null is passed as the child value.
            Properties.Properties(Names.ViewEvent, viewEvent != null ? viewEvent.Properties : null);
            return this;
        }

        public PromptInfo() : base(Names.PromptInfo) { }

        public PromptInfo(PropertyCollection properties) : base(properties) { }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            PropertyCollection viewEvent = Properties.Properties(Names.ViewEvent);
            // The view event wrapper is replaced only when a ViewEvent child exists.
            if (viewEvent != null)
            {
                _viewEvent = new ViewEvent(viewEvent);
            }
        }

        private static class Names
        {
            public const string PromptInfo = "PromptInfo";
            public const string ViewDef = "ViewDef";
            public const string Label = "Label";
            public const string ResultPath = "ResultPath";
            public const string Type = "Type";
            public const string ViewEvent = "ViewEvent";
        }
    }
}
