/*
 * Describes a message definition. It holds string settings such as Name, Subject and Body,
 * nullable flags and data scopes for attachments and portable views, an ordered list of
 * MessageAction entries and an optional condition. Scalar values are kept only in Properties.
 * Actions and conditions are also cached in wrapper fields, which onPropertiesSet rebuilds from
 * the stored Actions and Condition sub-collections. Actions are created lazily, by the first
 * Action call or by IBuild.Prepare, so reading Actions before either returns an empty ordered list
 * instead of null.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using System.Linq;

namespace alnevan.galnelio.hub.definition
{
    public class Message : Propertied, IBuild
    {
        private static class Names
        {
            public const string Message = "Message";
            public const string Name = "Name";
            public const string Subject = "Subject";
            public const string Body = "Body";
            public const string Actions = "Actions";
            public const string IncludeAttachments = "IncludeAttachments";
            public const string AttachmentsFrom = "AttachmentsFrom";
            public const string IncludePortableViews = "IncludePortableViews";
            public const string PortableViews = "PortableViews";
            public const string PortableViewsFrom = "PortableViewsFrom";
            public const string PortableViewsFromPath = "PortableViewsFromPath";
            public const string Condition = "Condition";
        }

        /// <summary>
        /// Stays null until Action, Prepare or onPropertiesSet creates it; readers go through
        /// Actions, which substitutes OrderedHelper's Empty list.
        /// </summary>
        private MessageActionCollection _actions;
        /// <summary>
        /// Assigned only in onPropertiesSet from a stored Condition sub-collection, because this
        /// class has no setter for conditions.
        /// </summary>
        private ConditionCollection _conditions;

        #region Property Methods
        //
        // Name
        //
        public string Name()
        {
            return Properties.String(Names.Name);
        }
        public Message Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }
        //
        // Subject
        //
        public string Subject()
        {
            return Properties.String(Names.Subject);
        }
        public Message Subject(string subject)
        {
            Properties.String(Names.Subject, subject);
            return this;
        }
        //
        // Body
        //
        public string Body()
        {
            return Properties.String(Names.Body);
        }
        public Message Body(string body)
        {
            Properties.String(Names.Body, body);
            return this;
        }
        //
        // IncludeAttachments
        //
        public bool? IncludeAttachments()
        {
            // No default is passed and the nullable result is returned as is, unlike
            // Step.DisableSaveNew, so callers must handle null as well as true and false.
            return Properties.BoolOrDefault(Names.IncludeAttachments);
        }
        public Message IncludeAttachments(bool? includeAttachments)
        {
            Properties.Bool(Names.IncludeAttachments, includeAttachments);
            return this;
        }
        //
        // AttachmentsFrom
        //
        public EntityDataScope AttachmentsFrom()
        {
            // EntityDataScope.Default is supplied as the default value for the enum read;
            // PortableViewsFrom follows the same pattern.
            return Properties.EnumOrDefault(Names.AttachmentsFrom, EntityDataScope.Default);
        }
        public Message AttachmentsFrom(EntityDataScope attachmentsFrom)
        {
            Properties.Enum(Names.AttachmentsFrom, attachmentsFrom);
            return this;
        }
        //
        // IncludePortableViews
        //
        public bool? IncludePortableViews()
        {
            return Properties.BoolOrDefault(Names.IncludePortableViews);
        }
        public Message IncludePortableViews(bool? includePortableViews)
        {
            Properties.Bool(Names.IncludePortableViews, includePortableViews);
            return this;
        }
        //
        // PortableViewsFrom
        //
        public EntityDataScope PortableViewsFrom()
        {
            return Properties.EnumOrDefault(Names.PortableViewsFrom, EntityDataScope.Default);
        }
        public Message PortableViewsFrom(EntityDataScope portableViewsFrom)
        {
            Properties.Enum(Names.PortableViewsFrom, portableViewsFrom);
            return this;
        }
        //
        // PortableViewsFromPath
        //
        public string PortableViewsFromPath()
        {
            return Properties.String(Names.PortableViewsFromPath);
        }
        public Message PortableViewsFromPath(string portableViewsFromPath)
        {
            Properties.String(Names.PortableViewsFromPath, portableViewsFromPath);
            return this;
        }
        //
        // PortableViews
        //
        public string PortableViews()
        {
            return Properties.String(Names.PortableViews);
        }
        public Message PortableViews(string portableViews)
        {
            Properties.String(Names.PortableViews, portableViews);
            return this;
        }
        //
        // Actions
        //
        public IOrdered<MessageAction> Actions()
        {
            // Returns OrderedHelper's Empty list when no actions collection exists yet, so callers
            // can enumerate without a null check.
            return _actions ?? OrderedHelper<MessageAction>.Empty;
        }
        public Message Action(MessageAction action)
        {
            // The collection must exist before Add; on first use it is built over
            // Properties.New(Names.Actions), so added actions sit under the Actions key.
            createActions();

            _actions.Add(action);
            return this;
        }
        private void createActions()
        {
            if (_actions == null)
            {
                _actions = new MessageActionCollection(Properties.New(Names.Actions));
            }
        }
        //
        // Condition
        //
        public Condition Condition()
        {
            // Exposes only the first condition. With stored conditions [a, b] this returns a. With
            // no Condition sub-collection, or an empty one, it returns null.
            return _conditions?.FirstOrDefault();
        }
        #endregion

        /// <summary>
        /// Runs the base step first, then rewraps the stored sub-collections. A missing Actions or
        /// Condition block leaves that field as it was.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            PropertyCollection actionsProperties = Properties.Properties(Names.Actions);
            if (actionsProperties != null)
                _actions = new MessageActionCollection(actionsProperties);

            PropertyCollection conditionProperties = Properties.Properties(Names.Condition);
            if (conditionProperties != null)
                _conditions = new ConditionCollection(conditionProperties);
        }

        /// <summary>
        /// Ensures an actions collection exists before building, even if no action was ever added;
        /// conditions are not created here.
        /// </summary>
        void IBuild.Prepare()
        {
            createActions();
        }

        public Message() : base(Names.Message) { }
        public Message(PropertyCollection propertyCollection) : base(propertyCollection) { }
    }
}
