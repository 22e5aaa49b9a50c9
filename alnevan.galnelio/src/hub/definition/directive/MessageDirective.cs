/*
 * Describes a message directive with several groups of settings. Text fields hold the name,
 * subject and body, and actor strings hold recipients, sender and exclusions. Flags and scopes
 * cover attachments, links and portable views. It also has an ordered action list and optional
 * attach, email and actor filter parts. Scalars are stored directly in the property collection.
 * The action list lives in a child collection created lazily or by Prepare. The email and actor
 * filter setters keep a wrapper object and also hand its properties to the store as a child.
 * onPropertiesSet rebuilds all four wrappers from stored children. A second constructor takes a
 * directive name, so derived types can reuse these members under their own name.
 */
using System;
using alnevan.galnelio.property;
using alnevan.galnelio.collection;
using alnevan.galnelio.resourcebuilder;

namespace alnevan.galnelio.hub.definition.directive
{
    public class MessageDirective : Directive, IBuild
    {
        /// <summary>
        /// Action list bound to the Actions child. It is null until an action is added, Prepare
        /// runs, or stored actions are loaded.
        /// </summary>
        private MessageActionCollection _actions;
        /// <summary>
        /// Cached wrapper kept in step with the Email child by the setter and by onPropertiesSet.
        /// </summary>
        private MessageEmail _email;
        private ActorFilter _actorFilter;
        /// <summary>
        /// Set only from a stored Attach child in onPropertiesSet. No setter in this class writes
        /// it, though being protected lets derived types do so.
        /// </summary>
        protected MessageAttach _attach;
      

        public String Name()
        {
            return Properties.String(Names.Name);
        }

        public MessageDirective Name(String name) 
        {
            Properties.String(Names.Name, name);
            return this;
        }


        public String Subject()
        {
            return Properties.String(Names.Subject);
        }

        public MessageDirective Subject(String subject) 
        {
            Properties.String(Names.Subject, subject);
            return this;
        }


        public String Body()
        {
            return Properties.String(Names.Body);
        }

        public MessageDirective Body(String body) 
        {
            Properties.String(Names.Body, body);
            return this;
        }

        public String Actors()
        {
            return Properties.String(Names.Actors);
        }

        public MessageDirective Actors(String actors)
        {
            Properties.String(Names.Actors, actors);
            return this;
        }

        public String FromActor()
        {
            return Properties.String(Names.FromActor);
        }

        public MessageDirective FromActor(String fromActor)
        {
            Properties.String(Names.FromActor, fromActor);
            return this;
        }

        public String ExcludeActors()
        {
            return Properties.String(Names.ExcludeActors);
        }

        public MessageDirective ExcludeActors(String actors)
        {
            Properties.String(Names.ExcludeActors, actors);
            return this;
        }

        /// <summary>
        /// Calls BoolOrDefault without supplying a default and returns the nullable result, unlike
        /// the plain Boolean flags on other directives. The setter accepts null as well.
        /// </summary>
        public Boolean? IncludeAttachments()
        {
            return Properties.BoolOrDefault(Names.IncludeAttachments);
        }

        public MessageDirective IncludeAttachments(Boolean? includeAttachments)
        {
            Properties.Bool(Names.IncludeAttachments, includeAttachments);
            return this;
        }

        /// <summary>
        /// Falls back to EntityDataScope.Default when no value was stored. MessageLinkFrom and
        /// PortableViewsFrom use the same fallback.
        /// </summary>
        public EntityDataScope AttachmentsFrom()
        {
            return Properties.EnumOrDefault(Names.AttachmentsFrom, EntityDataScope.Default);
        }

        public MessageDirective AttachmentsFrom(EntityDataScope attachmentsFrom)
        {
            Properties.Enum(Names.AttachmentsFrom, attachmentsFrom);
            return this;
        }
        
        public EntityDataScope MessageLinkFrom()
        {
            return Properties.EnumOrDefault(Names.MessageLinkFrom, EntityDataScope.Default);
        }

        public MessageDirective MessageLinkFrom(EntityDataScope messageLinkFrom)
        {
            Properties.Enum(Names.MessageLinkFrom, messageLinkFrom);
            return this;
        }
        
        public Boolean? IncludePortableViews()
        {
            return Properties.BoolOrDefault(Names.IncludePortableViews);
        }

        public MessageDirective IncludePortableViews(Boolean? includePortableViews)
        {
            Properties.Bool(Names.IncludePortableViews, includePortableViews);
            return this;
        }

        public EntityDataScope PortableViewsFrom()
        {
            return Properties.EnumOrDefault(Names.PortableViewsFrom, EntityDataScope.Default);
        }

        public MessageDirective PortableViewsFrom(EntityDataScope portableViewsFrom)
        {
            Properties.Enum(Names.PortableViewsFrom, portableViewsFrom);
            return this;
        }

        public String PortableViewsFromPath()
        {
            return Properties.String(Names.PortableViewsFromPath);
        }

        public MessageDirective PortableViewsFromPath(String portableViewsFromPath)
        {
            Properties.String(Names.PortableViewsFromPath, portableViewsFromPath);
            return this;
        }

        public String PortableViews()
        {
            return Properties.String(Names.PortableViews);
        }

        public MessageDirective PortableViews(String portableViews)
        {
            Properties.String(Names.PortableViews, portableViews);
            return this;
        }
        
        /// <summary>
        /// Gives a shared empty list when no actions exist, so the result is never null.
        /// </summary>
        public IOrdered<MessageAction> Actions()
        {
            return _actions ?? OrderedHelper<MessageAction>.Empty;
        }

        /// <summary>
        /// Appends the action, creating the Actions child on first use.
        /// </summary>
        public MessageDirective Action(MessageAction action)
        {
            createActions();
            _actions.Add(action);
            return this;
        }

        void createActions()
        {
            if (_actions == null)
            {
                _actions = new MessageActionCollection(Properties.New(Names.Actions));
            }
        }
        
        public MessageDirective RemoveAction(MessageAction action) 
        {
            _actions.Remove(action);
            return this;
        }

        /// <summary>
        /// Returns null unless the loaded properties contained an Attach child.
        /// </summary>
        public MessageAttach Attach()
        {
            return _attach;
            
        }

        public MessageEmail Email()
        {
            return _email;
        }

        /// <summary>
        /// Keeps the wrapper and passes its property collection to the store under the Email key.
        /// Passing null clears the cached wrapper and passes null to the store, so the getter and
        /// the stored data stay aligned.
        /// </summary>
        public MessageDirective Email(MessageEmail email)
        {
            _email = email;
            Properties.Properties(Names.Email, email != null ? email.Properties : null);
            return this;
        }
        
        public ActorFilter ActorFilter()
        {
            return _actorFilter;            
        }

        /// <summary>
        /// Same pattern as Email: caches the wrapper and hands its properties, or null, to the
        /// store under ActorFilter.
        /// </summary>
        public MessageDirective ActorFilter(ActorFilter actorFilter)
        {
            _actorFilter = actorFilter;
            Properties.Properties(Names.ActorFilter, actorFilter != null ? actorFilter.Properties : null);
            return this;            
        }

        /// <summary>
        /// Rebuilds each wrapper from its stored child after the base restores the condition. A
        /// missing child leaves the corresponding field as it was.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var actions = Properties.Properties(Names.Actions);

            if (actions != null)
            {
                _actions = new MessageActionCollection(actions);
            }

            var attach = Properties.Properties(Names.Attach);

            if (attach != null)
            {
                _attach = new MessageAttach(attach);
            }

            var email = Properties.Properties(Names.Email);

            if (email != null)
            {
                _email = new MessageEmail(email);
            }

            // The stored ActorFilter child is wrapped into the actor filter field, matching what
            // the ActorFilter setter writes.
            var actionFilter = Properties.Properties(Names.ActorFilter);

            if (actionFilter != null)
            {
                _actorFilter = new ActorFilter(actionFilter);
            }
        }

        /// <summary>
        /// Only the action list is forced into existence before building. Attach, email and actor
        /// filter stay null if never set.
        /// </summary>
        void IBuild.Prepare()
        {
            createActions();
        }

        public MessageDirective() : base(Names.Message) { }

        /// <summary>
        /// Lets a subclass supply its own directive name while keeping every message member;
        /// MessageEventDirective does this with MessageEvent.
        /// </summary>
        public MessageDirective(String name)
        :
            base(name) 
        {}

        public MessageDirective(PropertyCollection properties)
        :
            base(properties) 
        {}

        /// <summary>
        /// Keys for the directive name and each stored value. Attach, Email, ActorFilter and
        /// Actions name child collections rather than scalars.
        /// </summary>
        static class Names
        {
            public const string Message = "Message";
            public const string Name = "Name";
            public const string Subject = "Subject";
            public const string Body = "Body";
            public const string FromActor = "FromActor";
            public const string Actors = "Actors";
            public const string ExcludeActors = "ExcludeActors";
            public const string Actions = "Actions";
            public const string IncludeAttachments = "IncludeAttachments";
            public const string AttachmentsFrom = "AttachmentsFrom";
            public const string MessageLinkFrom = "MessageLinkFrom";
            public const string IncludePortableViews = "IncludePortableViews";
            public const string PortableViewsFrom = "PortableViewsFrom";
            public const string PortableViewsFromPath = "PortableViewsFromPath";
            public const string PortableViews = "PortableViews";
            public const string Attach = "Attach";
            public const string Email = "Email";
            public const string ActorFilter = "ActorFilter";
        }

    }
}
