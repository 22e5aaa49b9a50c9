using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.hub.directive;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub
{
    /// <summary>
    /// Event that reassigns a task, carrying a contact entity id, a message, an originator
    /// notification flag and a tree of Entry instances, all held in the property store.
    /// </summary>
    public class TaskReassignEvent : HubEvent<TaskReassignEvent>
    {
        private EntryCollection _entryCollection;

        public override string EventName
        {
            get { return "TaskReassign"; }
        }

        public TaskReassignEvent()
            : base(Names.TaskReassignEvent)
        {
        }

        public TaskReassignEvent(HubPath hubPath)
            : base(Names.TaskReassignEvent, hubPath)
        {
        }


        public TaskReassignEvent(PropertyCollection properties)
            : base(properties)
        {
        }

        public long ContactEntityId()
        {
            return Properties.Long(Names.ContactEntityId);
        }

        public TaskReassignEvent ContactEntityId(long contactEntityId)
        {
            Properties.Long(Names.ContactEntityId, contactEntityId);
            return this;
        }

        /// <summary>
        /// Returns the top level Entry instances that make up this event. If you want all entries in the event
        /// and its children then use the AllEntries() method
        /// </summary>
        public IEnumerable<Entry> Entries()
        {
            // Never returns null: before any Entry is added or loaded, callers get an empty
            // sequence.
            return _entryCollection ?? Enumerable.Empty<Entry>();
        }

        public TaskReassignEvent Entry(Entry entry)
        {
            // The Entries node is created lazily on the first add, so an event without entries
            // writes no Entries node.
            if (_entryCollection == null)
                _entryCollection = new EntryCollection(Properties.New(Names.Entries));
            _entryCollection.Add(entry);
            return this;
        }

        /// <summary>
        /// Returns ALL the Entry instances that make up this event. This includes the children of the top level entries.
        /// If you want just top level Entry instances, then use the Entries() method.
        /// </summary>
        public IEnumerable<Entry> AllEntries()
        {
            // Flattens each top level entry through its own AllEntries, so the order follows the
            // top level order.
            return Entries().SelectMany(o => o.AllEntries());
        }

        public string Message()
        {
            return Properties.String(Names.Message);
        }

        public TaskReassignEvent Message(string message)
        {
            Properties.String(Names.Message, message);
            return this;
        }

        public bool NotifyOriginator()
        {
            // A missing NotifyOriginator value reads as false.
            return Properties.BoolOrDefault(Names.NotifyOriginator, false).GetValueOrDefault();
        }

        public TaskReassignEvent NotifyOriginator(bool notifyOriginator)
        {
            Properties.Bool(Names.NotifyOriginator, notifyOriginator);
            return this;
        }

        public override string GetEventLabel()
        {
            // Falls back to an empty string so the label is never null.
            return AppName() ?? "";
        }

        /// <summary>
        /// Rebuilds the cached entry collection when a property store is attached; without this,
        /// Entries() would be empty for a received event.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            var entriesProperties = Properties.Properties(Names.Entries);
            if (entriesProperties != null)
                _entryCollection = new EntryCollection(entriesProperties);
        }

        private static class Names
        {
            public const string TaskReassignEvent = "TaskReassignEvent";
            public const string ContactEntityId = "ContactEntityId";
            public const string Entries = "Entries";
            public const string Message = "Message";
            public const string NotifyOriginator = "NotifyOriginator";
        }
    }
}
