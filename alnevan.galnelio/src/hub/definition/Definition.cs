using System;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.query.explicits;
using alnevan.galnelio.hub.step;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;

namespace alnevan.galnelio.hub.definition
{

    /// <summary>
    /// Describes who has access to certain actors. These filters use paths/conditions to select
    /// users.
    /// </summary>
    public class ActorFilter : Propertied
    {

        /// <summary>
        /// Property names 
        /// </summary>
        private static class Names
        {
            public const string ActorFilter = "ActorFilter";
            public const string Condition = "Condition";
            public const string Path = "Path";
        }

        /// <summary>
        /// Holds at most one condition. The getter returns the first entry, or null if there is
        /// none.
        /// </summary>
        private ConditionCollection _conditions;

        public ActorFilter() : base(Names.ActorFilter) { }
        public ActorFilter(PropertyCollection propertyCollection) : base(propertyCollection) { }

        /// <summary>
        /// Gets the condition
        /// </summary>
        /// <returns></returns>
        public Condition Condition()
        {
            ConditionCollection conditions = _conditions;
            return conditions == null ? null : conditions.FirstOrDefault();
        }

        /// <summary>
        /// Adds a condition for the path. Note that a single condition is supported.
        /// Adding a second one will overwrite the existing one.
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public ActorFilter Condition(Condition condition)
        {
            // Clearing before adding keeps the collection to one entry. Passing null leaves the
            // collection empty, which removes the condition.
            if (_conditions != null)
            {
                _conditions.Clear();
            }

            if (condition != null)
            {
                // The child collection is created only when a real condition arrives, so a null
                // condition never creates an empty "Condition" node.
                if (_conditions == null)
                {
                    _conditions = new ConditionCollection(Properties.New(Names.Condition));
                }
                _conditions.Add(condition);
            }
            
            return this;
        }

        /// <summary>
        /// Gets the path in which this filter is evaluated against. 
        /// </summary>
        /// <returns></returns>
        public string Path()
        {
            return Properties.String(Names.Path);
        }

        /// <summary>
        /// Sets the path in which the filter is evaluated against.
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public ActorFilter Path(string path)
        {
            Properties.String(Names.Path, path);
            return this;
        }

        /// <summary>
        /// Restores the condition collection from stored properties. Without this, Condition()
        /// would return null after loading.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            
            PropertyCollection conditions = Properties.Properties(Names.Condition);
            if (conditions != null)
                _conditions = new ConditionCollection(conditions);
        }
    }

     /// <summary>
     /// A concrete items action. ItemsActionCollection builds it for any stored element named
     /// "ProcessItemsAction".
     /// </summary>
     public class ProcessItemsAction : ItemsAction
     {
         private static class Names
         {
             public const string ProcessItemsAction = "ProcessItemsAction";
         }

         public ProcessItemsAction(string name)
             : base(name)
         {
         }

         public ProcessItemsAction(PropertyCollection properties) : base(properties)
         {
         }

         protected override void onPropertiesSet()
         {
             base.onPropertiesSet();
         }
     }

     /// <summary>
     /// The base for actions that apply to a set of items reached through ItemsPath. VisibleWhen
     /// and EnabledWhen each hold a single condition.
     /// </summary>
     public class ItemsAction : Propertied
    {
        private static class Names
        {
            public const string Label = "Label";
            public const string Name = "Name";
            public const string ItemsPath = "ItemsPath";
            public const string Action = "Action";
            public const string VisibleWhen = "VisibleWhen";
            public const string EnabledWhen = "EnabledWhen";
        }

        protected ConditionCollection _visibleWhen;
        protected ConditionCollection _enabledWhen;

        /// <summary>
        /// Gets the name of the action. 
        /// </summary>
        /// <returns></returns>
        public string Name()
        {
            return Properties.String(Names.Name);
        }

        /// <summary>
        /// Sets the name of the action
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public ItemsAction Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }

        /// <summary>
        /// Gets the label for the action
        /// </summary>
        /// <returns></returns>
        public string Label()
        {
            return Properties.String(Names.Label);
        }

        /// <summary>
        /// Sets the label for the action
        /// </summary>
        /// <param name="label"></param>
        /// <returns></returns>
        public ItemsAction Label(string label)
        {
            Properties.String(Names.Label, label);
            return this;
        }

        /// <summary>
        /// Gets the path to the items this action applies to.
        /// </summary>
        /// <returns></returns>
        public string ItemsPath()
        {
            return Properties.String(Names.ItemsPath);
        }

        /// <summary>
        /// Sets the path to the items this action applies to. 
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public ItemsAction ItemsPath(string path)
        {
            Properties.String(Names.ItemsPath, path);
            return this;
        }

        /// <summary>
        /// Gets action name to execute on the items. 
        /// </summary>
        /// <returns></returns>
        public string Action()
        {
            return Properties.String(Names.Action);
        }

        /// <summary>
        /// Sets the action to execute on the items. 
        /// </summary>
        /// <param name="action"></param>
        /// <returns></returns>
        public ItemsAction Action(string action)
        {
            Properties.String(Names.Action, action);
            return this;
        }

        /// <summary>
        /// Gets the condition when the actions are visible.
        /// </summary>
        /// <returns></returns>
        public Condition VisibleWhen()
        {
            var conditions = _visibleWhen;
            return conditions == null ? null : conditions.FirstOrDefault();
        }

        /// <summary>
        /// Sets the condition when the action is visible.
        /// </summary>
        /// <param name="visibleWhen"></param>
        /// <returns></returns>
        public ItemsAction VisibleWhen(Condition visibleWhen)
        {
            // Each call leaves exactly one entry. The collection is created on first use and
            // cleared on later calls, so the newest condition replaces the old one.
            if(_visibleWhen == null)
            {
                _visibleWhen = new ConditionCollection(Properties.New(Names.VisibleWhen));
            }
            else
            {
                _visibleWhen.Clear();
            }
            _visibleWhen.Add(visibleWhen);

            return this;
        }

        /// <summary>
        /// Gets the condition when the action is enabled.
        /// </summary>
        /// <returns></returns>
        public Condition EnabledWhen()
        {
            var conditions = _enabledWhen;
            return conditions == null ? null : conditions.FirstOrDefault();
        }

        /// <summary>
        /// Sets a singular condition indicating when the action is enabled.
        /// </summary>
        /// <param name="enabledWhen"></param>
        /// <returns></returns>
        public ItemsAction EnabledWhen(Condition enabledWhen)
        {
            // Like VisibleWhen, this keeps a single condition, and the latest call wins.
            if(_enabledWhen == null)
            {
                _enabledWhen = new ConditionCollection(Properties.New(Names.EnabledWhen));
            }
            else
            {
                _enabledWhen.Clear();
            }

            _enabledWhen.Add(enabledWhen);
            return this;
        }

        public ItemsAction(string name) : base(name) {}
        public ItemsAction(PropertyCollection properties) : base(properties) { }

        /// <summary>
        /// Restores both condition collections from stored data so the getters work on loaded
        /// definitions.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            PropertyCollection vwCollection = Properties.Properties(Names.VisibleWhen);
            if (vwCollection != null)
                _visibleWhen = new ConditionCollection(vwCollection);

            PropertyCollection ewCollection = Properties.Properties(Names.EnabledWhen);
            if (ewCollection != null)
                _enabledWhen = new ConditionCollection(ewCollection);
        }
    }

    public class ItemsActionCollection : PropertiedCollection<ItemsAction>
    {
        private static class Names
        {
            public const string ItemsActions = "ItemsActions";
        }

        public ItemsActionCollection() : base(Names.ItemsActions, createItemAction) { }
        public ItemsActionCollection(PropertyCollection properties) : base(properties, createItemAction) { }

        /// <summary>
        /// Maps a stored element name to its concrete type. Any name other than
        /// "ProcessItemsAction" throws a DefinitionException, so a new subtype must be added here
        /// before it can be loaded.
        /// </summary>
        private static ItemsAction createItemAction(PropertyCollection properties)
        {
            switch (properties.PropertyName)
            {
                case "ProcessItemsAction":
                    return new ProcessItemsAction(properties);
            }
            throw new DefinitionException(string.Format("Unknown {0} {1}", typeof(ItemsAction).Name, properties.PropertyName));
        }
    }

    /// <summary>
    /// Binding for email messages accessible via the user's mail server.
    /// </summary>
    public class MessageEmail : Propertied, IBuild
    {
        /// <summary>
        /// Property names used by this type
        /// </summary>
        private static class Names
        {
            public const string MessageEmail = "MessageEmail";
            public const string Subject = "Subject";
            public const string Body = "Body";
            public const string Actions = "Actions";
        }

        private MessageActionCollection _actions;

        /// <summary>
        /// Gets the subject of the email.
        /// </summary>
        /// <returns></returns>
        public string Subject()
        {
            return Properties.String(Names.Subject);
        }

        /// <summary>
        /// Sets the subject of the email. 
        /// </summary>
        /// <param name="subject"></param>
        /// <returns></returns>
        public MessageEmail Subject(string subject)
        {
            Properties.String(Names.Subject, subject);
            return this;
        }

        /// <summary>
        /// Gets the body of the email message. 
        /// </summary>
        /// <returns></returns>
        public string Body()
        {
            return Properties.String(Names.Body);
        }

        /// <summary>
        /// Sets the body of the email message.
        /// </summary>
        /// <param name="body"></param>
        /// <returns></returns>
        public MessageEmail Body(string body)
        {
            Properties.String(Names.Body, body);
            return this;
        }

        /// <summary>
        /// Returns a shared empty ordered set when no actions exist, so callers can iterate without
        /// a null check.
        /// </summary>
        public IOrdered<MessageAction> Actions()
        {
            return _actions ?? OrderedHelper<MessageAction>.Empty;
        }

        /// <summary>
        /// Creates the "Actions" collection if needed and then appends the action. Actions keep the
        /// order in which they were added.
        /// </summary>
        public MessageEmail Action(MessageAction action)
        {
            createActions();

            _actions.Add(action);
            return this;
        }

        /// <summary>
        /// Creates the actions child collection only once. It is shared by Action and by
        /// IBuild.Prepare.
        /// </summary>
        private void createActions()
        {
            if (_actions == null)
            {
                _actions = new MessageActionCollection(Properties.New(Names.Actions));
            }
            
        }

        /// <summary>
        /// Requires that at least one action was added, or that the instance was loaded with an
        /// "Actions" collection, or that Prepare ran, because _actions is used without a null
        /// check.
        /// </summary>
        public MessageEmail RemoveAction(MessageAction action)
        {
            _actions.Remove(action);
            return this;
        }


        public MessageEmail() : base(Names.MessageEmail) { }
        public MessageEmail(PropertyCollection propertyCollection) : base(propertyCollection) { }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            PropertyCollection actionsCollection = Properties.Properties(Names.Actions);
            if (actionsCollection != null)
                _actions = new MessageActionCollection(actionsCollection);
        }

        #region IBuild
        /// <summary>
        /// Calling createActions here means a built email always has an "Actions" node, even when
        /// no action was ever added.
        /// </summary>
        void IBuild.Prepare()
        {
            //Guarantee that we'll have a place to store actions.
            createActions();
        }
        #endregion
    }

    /// <summary>
    /// Defines the description for a child participant insert. 
    /// </summary>
    public class ChildInsert : Propertied
    {
        private static class Names
        {
            public const string ChildInsert = "ChildInsert";
            public const string DefaultStep = "DefaultStep";
        }

        /// <summary>
        /// Gets the default step
        /// </summary>
        /// <returns></returns>
        public string DefaultStep()
        {
            return Properties.String(Names.DefaultStep);
        }

        /// <summary>
        /// Sets a default step
        /// </summary>
        /// <param name="defaultStep"></param>
        /// <returns></returns>
        public ChildInsert DefaultStep(string defaultStep)
        {
            Properties.String(Names.DefaultStep, defaultStep);
            return this;
        }

        public ChildInsert() : base(Names.ChildInsert) { }
        public ChildInsert(PropertyCollection properties) : base(properties) { }
    }

    /// <summary>
    /// When realized a send is produced. The sender is determined by the 
    /// binding. Receivers are determined by the object key. 
    /// </summary>
    public class Send : Propertied
    {
        /// <summary>
        /// Names used by this type
        /// </summary>
        private static class Names
        {
            public const string Send = "Send";
            public const string Explicits = "Explicits";
        }

        /// <summary>
        /// Contains the property being sent
        /// </summary>
        private ExplicitCollection _explicits;

        /// <summary>
        /// Yields only the DataExplicit members of the explicits collection and skips other
        /// Explicit kinds. With no collection, it yields an empty sequence.
        /// </summary>
        public IEnumerable<DataExplicit> DataExplicits()
        {
            return _explicits == null ? Enumerable.Empty<DataExplicit>() : _explicits.OfType<DataExplicit>();
        }

        public Send DataExplicits(params string[] paths)
        {
            return DataExplicits(paths.AsEnumerable());
        }
        /// <summary>
        /// Appends one DataExplicit per path and never replaces earlier ones. For example, calling
        /// it twice with "a" and then "b" leaves two explicits, a and b. Duplicate paths are added
        /// again.
        /// </summary>
        public Send DataExplicits(IEnumerable<string> paths)
        {
            foreach(var path in paths)
            {
                var dataExplicit = new DataExplicit(path);
                addExplicit(dataExplicit);
            }
            return this;
        }


        public Send() : base(Names.Send) { }
        public Send(PropertyCollection properties) : base(properties) { }
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            PropertyCollection explicitsCollection = Properties.Properties(Names.Explicits);
            if(explicitsCollection != null)
                _explicits = new ExplicitCollection(explicitsCollection);
        }

        /// <summary>
        /// Creates the "Explicits" collection lazily, so a Send with no paths stores no such node.
        /// </summary>
        private void addExplicit(Explicit explicit_)
        {
            if (_explicits == null)
            {
                _explicits = new ExplicitCollection(Properties.New(Names.Explicits));
            }
            _explicits.Add(explicit_);
        } 
    }

    /// <summary>
    /// Control context around potential actions by an actor at a paricular step. Using
    /// this facility allows to to control the visiblity or capabilty of an actor.
    /// </summary>
    public class StepAction : Propertied
    {
        private static class Names
        {
            public const string StepAction = "StepAction";
            public const string Actors = "Actors";
            public const string Disabled = "Disabled";
            public const string VisibleWhen = "VisibleWhen";
        }

        private ConditionCollection _visibleWhen;

        /// <summary>
        /// The actors whose bindings this entry controls to the set.
        /// </summary>
        /// <returns></returns>
        public string Actors()
        {
            return Properties.String(Names.Actors);
        }
        public StepAction Actors(string actors)
        {
            Properties.String(Names.Actors, actors);
            return this;
        }

        /// <summary>
        /// Indicates if the actors are disabled. 
        /// </summary>
        /// <returns></returns>
        public bool Disabled()
        {
            // A missing flag reads as false, so actors are enabled unless this is set explicitly.
            return Properties.BoolOrDefault(Names.Disabled, false).Value;
        }
        public StepAction Disabled(bool disabled)
        {
            Properties.Bool(Names.Disabled, disabled);
            return this;
        }

        /// <summary>
        /// A condition in which the action is visible (and disabled).
        /// </summary>
        /// <returns></returns>
        public Condition VisibleWhen()
        {
            var conditions = _visibleWhen;
            return conditions == null ? null : conditions.FirstOrDefault();
        }

        /// <summary>
        /// Sets a singular condition indicating when the action is visible.
        /// </summary>
        /// <param name="visibleWhen"></param>
        /// <returns></returns>
        public StepAction VisibleWhen(Condition visibleWhen)
        {
            // Keeps at most one condition. Passing null clears the condition without creating a
            // "VisibleWhen" node.
            if (_visibleWhen != null)
            {
                _visibleWhen.Clear();
            }
            if(visibleWhen != null)
            {
                if (_visibleWhen == null) 
                {
                    _visibleWhen = new ConditionCollection(Properties.New(Names.VisibleWhen)); 
                }
                _visibleWhen.Add(visibleWhen);
            }
                
            return this;
        }

        public StepAction() : base(Names.StepAction) { }
        public StepAction(PropertyCollection properties) : base(properties) { }

        /// <summary>
        /// Restores the condition from stored data. Without this, VisibleWhen() on a loaded action
        /// would return null.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            
            PropertyCollection visibleWhenCollection = Properties.Properties(Names.VisibleWhen);
            if(visibleWhenCollection != null)
                _visibleWhen = new ConditionCollection(visibleWhenCollection);
        }
    }


    /// <summary>
    /// Prompts provide a way to ask questions of the user. The question is
    /// defined in the given view which is processed by the default view processor.
    /// Reply must return a result in the form of an Attribute.
    /// </summary>
    public class Prompt : Propertied
    {
        private static class Names
        {
            public const string Prompt = "Prompt";
            public const string ViewDef = "ViewDef";
            public const string Label = "Label";
            public const string ResultPath = "ResultPath";
            public const string Type = "Type";
        }

        /// <summary>
        /// Gets the view use to implement the prompt. 
        /// </summary>
        /// <returns></returns>
        public string ViewDef()
        {
            return Properties.String(Names.ViewDef);
        }
        public Prompt ViewDef(string viewDef)
        {
            Properties.String(Names.ViewDef, viewDef);
            return this;
        }

        /// <summary>
        /// Gets the user visible label for the prompt.
        /// </summary>
        /// <returns></returns>
        public string Label()
        {
            return Properties.String(Names.Label);
        }
        public Prompt Label(string label)
        {
            Properties.String(Names.Label, label);
            return this;
        }

        /// <summary>
        /// Gets the result path (name) into which the product value is constructed.
        /// </summary>
        /// <returns></returns>
        public string ResultPath()
        {
            return Properties.String(Names.ResultPath);
        }
        public Prompt ResultPath(string resultPath)
        {
            Properties.String(Names.ResultPath, resultPath);
            return this;
        }

        /// <summary>
        /// Gets the method by which the prompt is processed. 
        /// </summary>
        /// <returns></returns>
        public PromptType Type()
        {
            // When no type is stored, this falls back to PromptType.Default.
            return Properties.EnumOrDefault<PromptType>(Names.Type, PromptType.Default);
        }
        public Prompt Type(PromptType type)
        {
            Properties.Enum<PromptType>(Names.Type, type);
            return this;
        }

        public Prompt() : base(Names.Prompt) { }
        public Prompt(PropertyCollection properties) : base(properties) { }
    }

    /// <summary>
    /// Participant actors define how specific/potential participants are determined.
    /// How the actors are determined is defined by the sub-classes. 
    /// </summary>
    public abstract class Actor : Propertied
    {
        private static class Names
        {
            public const string Name = "Name";
        }

        /// <summary>
        /// The name passed here is the element name of the stored collection, such as "RoleActor".
        /// It is not the actor's Name property, which lives under the "Name" key.
        /// </summary>
        public Actor(string name) : base(name) { }
        public Actor(PropertyCollection properties) : base(properties) { }

        /// <summary>
        /// Gets the name of the actor
        /// </summary>
        /// <returns></returns>
        public string Name()
        {
            return Properties.String(Names.Name);
        }

        /// <summary>
        /// Sets the name of the actor.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public Actor Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }
    }

    /// <summary>
    /// An actor implemented by an attribute. 
    /// </summary>
    public class AttributeActor : Actor
    {
        private static class Names
        {
            public const string AttributeActor = "AttributeActor";
            public const string Name = "Name";
            public const string AttributeName = "AttributeName";
        }

        public AttributeActor() : base(Names.AttributeActor) { }
        public AttributeActor(PropertyCollection properties) : base(properties) { }

        /// <summary>
        /// Gets be name of the attribute.
        /// </summary>
        /// <returns></returns>
        public string AttributeName()
        {
            return Properties.String(Names.AttributeName);
        }
        /// <summary>
        /// Returns the base Actor type, so further chained calls can use only Actor members.
        /// </summary>
        public Actor AttributeName(string attributeName)
        {
            Properties.String(Names.AttributeName, attributeName);
            return this;
        }
    }

    /// <summary>
    /// An actor implemented by a role.
    /// </summary>
    public class RoleActor : Actor
    {
        private static class Names
        {
            public const string RoleActor = "RoleActor";
            public const string Name = "Name";
            public const string RoleName = "RoleName";
        }

        public RoleActor() : base(Names.RoleActor) { }
        public RoleActor(PropertyCollection properties) : base(properties) { }

        /// <summary>
        /// Gets be name of the role.
        /// </summary>
        /// <returns></returns>
        public string RoleName()
        {
            return Properties.String(Names.RoleName);
        }
        public Actor RoleName(string roleName)
        {
            Properties.String(Names.RoleName, roleName);
            return this;
        }
    }

    /// <summary>
    /// An actor implemented by a group.
    /// </summary>
    public class GroupActor : Actor
    {
        private static class Names
        {
            public const string GroupActor = "GroupActor";
            public const string Name = "Name";
            public const string GroupName = "GroupName";
        }

        public GroupActor() : base(Names.GroupActor) { }
        public GroupActor(PropertyCollection properties) : base(properties) { }

        /// <summary>
        /// Gets be name of the group.
        /// </summary>
        /// <returns></returns>
        public string GroupName()
        {
            return Properties.String(Names.GroupName);
        }
        public Actor GroupName(string groupName)
        {
            Properties.String(Names.GroupName, groupName);
            return this;
        }
    }

    /// <summary>
    /// A collection of actors. 
    /// </summary>
    public class ActorCollection : PropertiedCollection<Actor>
    {
        private static class Names
        {
            public const string AttributeActor = "AttributeActor";
            public const string GroupActor = "GroupActor";
            public const string RoleActor = "RoleActor";
        }

        public ActorCollection(string name) : base(name, createActor) { }
        public ActorCollection(PropertyCollection properties) : base(properties, createActor) { }

        /// <summary>
        /// Chooses the concrete actor from the stored element name. An unknown name throws a
        /// PlatformException, which means the whole collection fails to load.
        /// </summary>
        private static Actor createActor(PropertyCollection properties)
        {
            switch (properties.PropertyName)
            {
                case Names.AttributeActor:
                    return new AttributeActor(properties);
                case Names.GroupActor:
                    return new GroupActor(properties);
                case Names.RoleActor:
                    return new RoleActor(properties);
                default:
                    throw new PlatformException(string.Format("Unknown actor {0}", properties.PropertyName));
            }
        }
    }

    /// <summary>
    /// Control context around a potential actions by an actor on a specific dataexplicit.
    /// This type is used to specify which actor can update which attribute.
    /// </summary>
    public class ItemAction : Propertied
    {
        /// <summary>
        /// Unlike StepAction, this holds both an allow list in Actors and a deny list in
        /// DenyActors, as single strings.
        /// </summary>
        private static class Names
        {
            public const string Actors = "Actors";
            public const string DenyActors = "DenyActors";
            public const string Label = "Label";
            public const string Name = "Name";
            public const string VisibleWhen = "VisibleWhen";
            public const string EnabledWhen = "EnabledWhen";
        }

        protected ConditionCollection _visibleWhen;
        protected ConditionCollection _enabledWhen;

        /// <summary>
        /// The actors whose bindings this entry controls to the set.
        /// </summary>
        /// <returns></returns>
        public string Actors()
        {
            return Properties.String(Names.Actors);
        }
        public ItemAction Actors(string actors)
        {
            Properties.String(Names.Actors, actors);
            return this;
        }

        /// <summary>
        /// The actors which should not perform this action.
        /// </summary>
        /// <returns></returns>
        public string DenyActors()
        {
            return Properties.String(Names.DenyActors);
        }
        public ItemAction DenyActors(string denyActors)
        {
            Properties.String(Names.DenyActors, denyActors);
            return this;
        }

        /// <summary>
        /// Gets the name of the action. This is useful for referencing the action later on or sorting.
        /// </summary>
        /// <returns></returns>
        public string Name()
        {
            return Properties.String(Names.Name);
        }

        /// <summary>
        /// Sets the name of the action
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public ItemAction Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }
        /// <summary>
        /// Gets the label for the action
        /// </summary>
        /// <returns></returns>
        public string Label()
        {
            return Properties.String(Names.Label);
        }

        /// <summary>
        /// Sets the label for the action
        /// </summary>
        /// <param name="label"></param>
        /// <returns></returns>
        public ItemAction Label(string label)
        {
            Properties.String(Names.Label, label);
            return this;
        }
        
        /// <summary>
        /// Gets the condition when the actions are visible.
        /// </summary>
        /// <returns></returns>
        public Condition VisibleWhen()
        {
            var conditions = _visibleWhen;
            return conditions == null ? null : conditions.FirstOrDefault();
        }

        /// <summary>
        /// Sets the condition when the action is visible.
        /// </summary>
        /// <param name="visibleWhen"></param>
        /// <returns></returns>
        public ItemAction VisibleWhen(Condition visibleWhen)
        {
            // Creates the collection on first use and clears it afterwards, so only the latest
            // condition remains.
            if (_visibleWhen == null)
            {
                _visibleWhen = new ConditionCollection(Properties.New(Names.VisibleWhen));
            }
            else
            {
                _visibleWhen.Clear();
            }
            _visibleWhen.Add(visibleWhen);

            return this;
        }

        /// <summary>
        /// Gets the condition when the action is enabled.
        /// </summary>
        /// <returns></returns>
        public Condition EnabledWhen()
        {
            var conditions = _enabledWhen;
            return conditions == null ? null : conditions.FirstOrDefault();
        }

        /// <summary>
        /// Sets a singular condition indicating when the action is enabled.
        /// </summary>
        /// <param name="enabledWhen"></param>
        /// <returns></returns>
        public ItemAction EnabledWhen(Condition enabledWhen)
        {
            // This works the same way as VisibleWhen: one condition, and the latest call replaces
            // the earlier one.
            if (_enabledWhen == null)
            {
                _enabledWhen = new ConditionCollection(Properties.New(Names.EnabledWhen));
            }
            else
            {
                _enabledWhen.Clear();
            }

            _enabledWhen.Add(enabledWhen);
            return this;
        }

        public ItemAction(string name) : base(name) { }
        public ItemAction(PropertyCollection properties) : base(properties) { }

        /// <summary>
        /// Rebuilds both condition collections so loaded item actions expose their stored
        /// conditions.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            PropertyCollection vwCollection = Properties.Properties(Names.VisibleWhen);
            if (vwCollection != null)
                _visibleWhen = new ConditionCollection(vwCollection);

            PropertyCollection ewCollection = Properties.Properties(Names.EnabledWhen);
            if(ewCollection != null)
                _enabledWhen = new ConditionCollection(ewCollection);
        }
    }

    /// <summary>
    /// A collection of item actions.
    /// </summary>
    public class ItemActionCollection : PropertiedCollection<ItemAction>
    {
        private static class Names
        {
            public const string ItemActions = "ItemActions";
        }

        public ItemActionCollection() : base(Names.ItemActions, createItemAction) { }
        public ItemActionCollection(PropertyCollection properties) : base(properties, createItemAction) { }

        /// <summary>
        /// The stored element name selects the type: "ItemAction", "Form" or "ViewFile". Any other
        /// name throws a DefinitionException.
        /// </summary>
        private static ItemAction createItemAction(PropertyCollection properties)
        {
            switch (properties.PropertyName)
            {
                case "ItemAction":
                    return new ItemAction(properties);
                case "Form":
                    return new FormItemAction(properties);
                case "ViewFile":
                    return new ViewFileItemAction(properties);
            }
            throw new DefinitionException(string.Format("Unknown ItemAction {0}", properties.PropertyName));
        }
    }
}
