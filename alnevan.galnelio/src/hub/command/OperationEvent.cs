/*
 * Represents a hub operation event that carries an operation name, a form name, validation and
 * close-form flags, a single source entity and a list of entries. Scalar values go straight into
 * Properties. The source entity is stored as a one-element array through EntityDatas. Entries live
 * in an Entries child wrapped by EntryCollection, which is created on the first Entry call or
 * rebuilt in onPropertiesSet.
 */
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.hub.directive;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.command
{
    public class OperationEvent : HubEvent<OperationEvent>
    {
        private EntryCollection _entryCollection;

        public override string EventName { get { return "Operation"; } }

        public string Name()
        {
            return Properties.String(Names.Name);
        }

        public OperationEvent Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }

        public string FormName()
        {
            return Properties.String(Names.FormName);
        }

        public OperationEvent FormName(string formName)
        {
            Properties.String(Names.FormName, formName);
            return this;
        }

        public bool? DisableValidation()
        {
            // The default is null, so an unset flag can be told apart from an explicit false.
            return Properties.BoolOrDefault(Names.DisableValidation, null);
        }

        public OperationEvent DisableValidation(bool? disableValidation)
        {
            Properties.Bool(Names.DisableValidation, disableValidation);
            return this;
        }

        public EntityData Source()
        {
            // A missing value and an empty array both give null.
            EntityData[] sources = Properties.EntityDatas(Names.SourceEntityDataStrings, Names.SourceEntityDataPack);
            if (sources == null)
            {
                return null;
            }
            return sources.FirstOrDefault();
        }

        public OperationEvent Source(EntityData source)
        {
            // The entity is wrapped in a one-element array so that the getter's FirstOrDefault
            // returns it.
            Properties.EntityDatas(Names.SourceEntityDataStrings, Names.SourceEntityDataPack, new EntityData[] { source });
            return this;
        }

        public IEnumerable<Entry> Entries()
        {
            IEnumerable<Entry> entries = _entryCollection;
            return entries ?? Enumerable.Empty<Entry>();
        }

        public OperationEvent Entry(Entry entry)
        {
            if (_entryCollection == null)
            {
                _entryCollection = new EntryCollection(Properties.New(Names.Entries));
            }
            _entryCollection.Add(entry);
            return this;
        }

        public IEnumerable<Entry> AllEntries()
        {
            // Each top-level entry is expanded through its own AllEntries, and the results are
            // concatenated in entry order.
            return Entries().SelectMany(entry => entry.AllEntries());
        }

        public bool? CloseForm()
        {
            return Properties.BoolOrDefault(Names.CloseForm, null);
        }

        public OperationEvent CloseForm(bool? closeForm)
        {
            Properties.Bool(Names.CloseForm, closeForm);
            return this;
        }

        /// <summary>
        /// Passes a null hub path explicitly; a hub path can be supplied through the other
        /// constructor.
        /// </summary>
        public OperationEvent() : base(Names.OperationEvent, null) { }

        public OperationEvent(HubPath hubPath) : base(Names.OperationEvent, hubPath) { }

        public OperationEvent(PropertyCollection properties) : base(properties) { }

        public override string GetEventLabel()
        {
            // The label is the operation name alone, without the hub-path prefix that CommandEvent
            // and CommandsEvent use.
            return Name();
        }

        protected override void onPropertiesSet()
        {
            // Entries are rebuilt before the base runs, the reverse of CommandEvent's order.
            PropertyCollection entries = Properties.Properties(Names.Entries);
            if (entries != null)
            {
                _entryCollection = new EntryCollection(entries);
            }
            base.onPropertiesSet();
        }

        /// <summary>
        /// These are the keys for stored values; the two source keys form the pair that EntityDatas
        /// reads and writes together.
        /// </summary>
        private static class Names
        {
            public const string OperationEvent = "OperationEvent";
            public const string Name = "Name";
            public const string Entries = "Entries";
            public const string FormName = "FormName";
            public const string DisableValidation = "DisableValidation";
            public const string SourceEntityDataStrings = "SourceEntityDataStrings";
            public const string SourceEntityDataPack = "SourceEntityDataPack";
            public const string CloseForm = "CloseForm";
        }
    }
}
