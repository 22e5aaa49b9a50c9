/*
 * Defines directive entries and message event info as thin typed wrappers over property
 * collections. Each getter reads a named key, and each setter writes that key and returns this for
 * chaining. Each entry type derives from EntryOf of itself, and its parameterless constructor
 * gives the root collection a fixed name, while the PropertyCollection constructors wrap existing
 * data. NextStepEntry also caches a StepEvent object, which its setter and onPropertiesSet keep
 * matched to the StepEvent child collection. The long getters that use LongOrDefault fall back to
 * 0 when a key is absent.
 */
using System;
using Newtonsoft.Json;
using alnevan.galnelio.property;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.step;

namespace alnevan.galnelio.hub.directive
{
    public class NextStepEntry : EntryOf<NextStepEntry>
    {
        private static class Names
        {
            public const string NextStep = "NextStep";
            public const string StepEvent = "StepEvent";
            public const string EntityId = "EntityId";
            public const string EntityInstance = "EntityInstance";
            public const string EntityInstanceId = "EntityInstanceId";
        }
        
        /// <summary>
        /// A typed view of the StepEvent child collection. It is null until StepEvent is set or
        /// onPropertiesSet finds that key.
        /// </summary>
        private StepEvent _stepEvent;
        public StepEvent StepEvent()
        {
            return _stepEvent;
        }
        /// <summary>
        /// Updates the field and the stored child together. A null stepEvent passes null for the
        /// collection instead of dereferencing it.
        /// </summary>
        public NextStepEntry StepEvent(StepEvent stepEvent)
        {
            _stepEvent = stepEvent;
            Properties.Properties(Names.StepEvent, stepEvent == null ? null : stepEvent.Properties);
            return this;
        }

        /// <summary>
        /// An absent key reads as 0, so a caller cannot tell an unset value from a stored 0.
        /// </summary>
        public long EntityInstance()
        {
            return Properties.LongOrDefault(Names.EntityInstance, 0).Value;
        }
        public NextStepEntry EntityInstance(long entityInstance)
        {
            Properties.Long(Names.EntityInstance, entityInstance);
            return this;
        }

        /// <summary>
        /// Stored under a key separate from EntityInstance. Both keys read as 0 when absent.
        /// </summary>
        public long EntityInstanceId()
        {
            return Properties.LongOrDefault(Names.EntityInstanceId, 0).Value;
        }
        public NextStepEntry EntityInstanceId(long entityInstanceId)
        {
            Properties.Long(Names.EntityInstanceId, entityInstanceId);
            return this;
        }

        public NextStepEntry() : base(Names.NextStep) { }
        public NextStepEntry(PropertyCollection properties) : base(properties) { }
        /// <summary>
        /// The base step runs first, then the cached StepEvent is rebuilt if its key is present. An
        /// absent key leaves the field unchanged.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            PropertyCollection stepEventCollection = Properties.Properties(Names.StepEvent);
            if (stepEventCollection != null)
                _stepEvent = new StepEvent(stepEventCollection);
        }
    }
    /// <summary>
    /// The root collection is named StepTo, and the target step name is stored under the Step key.
    /// </summary>
    public class StepToEntry : EntryOf<StepToEntry>
    {
        private static class Names
        {
            public const string Step = "Step";
            public const string StepTo = "StepTo";   
        }
        public string Step()
        {
            return Properties.String(Names.Step);
        }
        public StepToEntry Step(string step)
        {
            Properties.String(Names.Step, step);
            return this;
        }
        public StepToEntry() : base(Names.StepTo) { }
        public StepToEntry(PropertyCollection properties) : base(properties) { }
    }

    /// <summary>
    /// MessageEntry and StoreEntry have the same shape, a single Name key, but their root names
    /// differ, so each is stored and identified separately.
    /// </summary>
    public class MessageEntry : EntryOf<MessageEntry>
    {
        private static class Names
        {
            public const string MessageEntry = "MessageEntry";
            public const string Name = "Name";
        }
        public string Name()
        {
            return Properties.String(Names.Name);
        }
        public MessageEntry Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }
        public MessageEntry() : base(Names.MessageEntry) { }
        public MessageEntry(PropertyCollection properties) : base(properties) { }
    }
    public class StoreEntry : EntryOf<StoreEntry>
    {
        private static class Names
        {
            public const string StoreEntry = "StoreEntry";
            public const string Name = "Name";
        }
        public string Name()
        {
            return Properties.String(Names.Name);
        }
        public StoreEntry Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }
        public StoreEntry() : base(Names.StoreEntry) { }
        public StoreEntry(PropertyCollection properties) : base(properties) { }
    }
    public class TaskCloseEntry : EntryOf<TaskCloseEntry>
    {
        /// <summary>
        /// Reads and writes use the string values, not the constant names. For example,
        /// ParticipantTaskDomainKey is stored as ParticipantDomainKey, and ParticipantTaskShadowKey
        /// as ParticipantShadowKey.
        /// </summary>
        private static class Names
        {
            public const string TaskClose = "TaskClose";
            public const string ParticipantTaskDomainKey = "ParticipantDomainKey";
            public const string ParticipantTaskEntityId = "ParticipantTaskEntityId";
            public const string ParticipantTaskDataEntityId = "ParticipantTaskDataEntityId";
            public const string ParticipantTaskShadowKey = "ParticipantShadowKey";
        }
        /// <summary>
        /// An absent key reads as 0, as in the other long getters here.
        /// </summary>
        public long ParticipantTaskEntityId()
        {
            return Properties.LongOrDefault(Names.ParticipantTaskEntityId, 0).Value;
        }
       public TaskCloseEntry ParticipantTaskEntityId(long participantTaskEntityId)
        {
            Properties.Long(Names.ParticipantTaskEntityId, participantTaskEntityId);
            return this;
        }

       public long ParticipantTaskDataEntityId()
       {
           return Properties.LongOrDefault(Names.ParticipantTaskDataEntityId, 0).Value;
       }
        public TaskCloseEntry ParticipantTaskDataEntityId(long participantTaskDataEntityId)
        {
            Properties.Long(Names.ParticipantTaskDataEntityId, participantTaskDataEntityId);
            return this;
        }
        
        public string ParticipantTaskDomainKey()
        {
            return Properties.String(Names.ParticipantTaskDomainKey);
        }
        public TaskCloseEntry ParticipantTaskDomainKey(string participantTaskDomainKey)
        {
            Properties.String(Names.ParticipantTaskDomainKey, participantTaskDomainKey);
            return this;
        }
        
        /// <summary>
        /// Returns a nullable Guid rather than falling back to a number. The setter takes a
        /// non-nullable Guid, so this key cannot be cleared through it.
        /// </summary>
        public Guid? ParticipantTaskShadowKey()
        {
            return Properties.GuidOrDefault(Names.ParticipantTaskShadowKey);
        }
        
        public TaskCloseEntry ParticipantTaskShadowKey(Guid participantTaskShadowKey)
        {
            Properties.Guid(Names.ParticipantTaskShadowKey, participantTaskShadowKey);
            return this;
        }
        
        public TaskCloseEntry() : base(Names.TaskClose) { }
        public TaskCloseEntry(PropertyCollection properties) : base(properties) { }

    }
    
    /// <summary>
    /// Carries only its root name Task and whatever EntryOf supplies. It has no keys of its own.
    /// </summary>
    public class TaskEntry : EntryOf<TaskEntry>
    {
        private static class Names
        {
            public const string Task = "Task";
        }
 
        public TaskEntry() : base(Names.Task) { }
        public TaskEntry(PropertyCollection properties) : base(properties) { }
    }

    /// <summary>
    /// Derives from Propertied rather than EntryOf, and its parameterless constructor names the
    /// root collection EventExecutionInfo.
    /// </summary>
    public class MessageEventInfo : Propertied
    {
        private static class Names
        {
            public const string EntityDef = "EntityDef";
            public const string EntityId = "EntityId";
            public const string DomainKey = "DomainKey";
            public const string EventName = "EventName";
            public const string EventExecutionInfo = "EventExecutionInfo";
        }
       
        public string EntityDef()
        {
            return Properties.String(Names.EntityDef);
        }
        public MessageEventInfo EntityDef(string entityDef)
        {
            Properties.String(Names.EntityDef, entityDef);
            return this;
        }
        
        public string EventName()
        {
            return Properties.String(Names.EventName);
        }
        public MessageEventInfo EventName(string eventName)
        {
            Properties.String(Names.EventName, eventName);
            return this;
        }
        public string DomainKey()
        {
            return Properties.String(Names.DomainKey);
        }
        public MessageEventInfo DomainKey(string domainKey)
        {
            Properties.String(Names.DomainKey, domainKey);
            return this;
        }
        /// <summary>
        /// Uses Properties.Long with no default, unlike the entry getters. What it returns for an
        /// absent key depends on Properties.Long.
        /// </summary>
        public long EntityId()
        {
            return Properties.Long(Names.EntityId);
        }
        public MessageEventInfo EntityId(long entityId)
        {
            Properties.Long(Names.EntityId, entityId);
            return this;
        }
        public MessageEventInfo() : base(Names.EventExecutionInfo) { }
        public MessageEventInfo(PropertyCollection properties) : base(properties) { }
    }
}
