/*
 * Represents a hub command event that carries a command name, a list of entries, optional flags,
 * item indexes with their items path, and a single step entity. Simple values live directly in the
 * inherited Properties. Entries live in an Entries child wrapped by an EntryCollection, which is
 * created on the first Entry call or rebuilt in onPropertiesSet when properties are loaded. The
 * step entity is kept as a one-element array through the EntityDatas helper, under a pair of keys.
 */
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.hub.directive;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.command
{
    public class CommandEvent : HubEvent<CommandEvent>
    {
        /// <summary>
        /// This is null until the first entry is added or an Entries child is loaded, and readers
        /// return an empty sequence in that case.
        /// </summary>
        private EntryCollection _entryCollection;

        public override string EventName { get { return "Command"; } }

        public string Name()
        {
            return Properties.String(Names.Name);
        }

        public CommandEvent Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }

        public IEnumerable<Entry> Entries()
        {
            IEnumerable<Entry> entries = _entryCollection;
            return entries ?? Enumerable.Empty<Entry>();
        }

        public CommandEvent Entry(Entry entry)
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

        public bool? Rebind()
        {
            return Properties.BoolOrDefault(Names.Rebind, null);
        }

        public CommandEvent Rebind(bool? rebind)
        {
            Properties.Bool(Names.Rebind, rebind);
            return this;
        }

        public bool? DisableValidation()
        {
            return Properties.BoolOrDefault(Names.DisableValidation, null);
        }

        public CommandEvent DisableValidation(bool? disableValidation)
        {
            Properties.Bool(Names.DisableValidation, disableValidation);
            return this;
        }

        public bool? CloseView()
        {
            // The other flags default to null, but CloseView defaults to true, so an event that
            // never set it reads as true.
            return Properties.BoolOrDefault(Names.CloseView, true);
        }

        public CommandEvent CloseView(bool? closeView)
        {
            Properties.Bool(Names.CloseView, closeView);
            return this;
        }

        public bool? ExecuteStart()
        {
            return Properties.BoolOrDefault(Names.ExecuteStart, null);
        }

        public CommandEvent ExecuteStart(bool? executeStart)
        {
            Properties.Bool(Names.ExecuteStart, executeStart);
            return this;
        }

        public IEnumerable<long> ItemIndexes()
        {
            return Properties.Longs(Names.ItemIndexes);
        }

        public CommandEvent ItemIndexes(IEnumerable<long> indexes)
        {
            Properties.Longs(Names.ItemIndexes, indexes);
            return this;
        }

        public string ItemsPath()
        {
            return Properties.String(Names.ItemsPath);
        }

        public CommandEvent ItemsPath(string itemsPath)
        {
            Properties.String(Names.ItemsPath, itemsPath);
            return this;
        }

        public CommandEvent() : base(Names.CommandEvent) { }

        /// <summary>
        /// Also stores the domain partition id through the inherited DomainPartitionId setter; a
        /// null id is passed on as given.
        /// </summary>
        public CommandEvent(HubPath hubPath, long? domainPartitionId) : base(Names.CommandEvent, hubPath)
        {
            DomainPartitionId(domainPartitionId);
        }

        public override string GetEventLabel()
        {
            // For hub path "a/b" and name "Save" the label is "a/b-Save". With no hub path the
            // null-conditional gives null, which string.Format renders as empty, so the label is
            // "-Save".
            return string.Format("{0}-{1}", this.HubPath()?.ToString(), Name());
        }

        public EntityData StepEntity()
        {
            // Reads the array written by the setter; a missing value gives null, and an empty
            // array also gives null through FirstOrDefault.
            EntityData[] stepEntities = Properties.EntityDatas(Names.StepEntityDataStrings, Names.StepEntityDataPack);
            if (stepEntities == null)
            {
                return null;
            }
            return stepEntities.FirstOrDefault();
        }

        public CommandEvent StepEntity(EntityData stepEntity)
        {
            // The entity is wrapped in a one-element array so that the getter's FirstOrDefault
            // returns it.
            Properties.EntityDatas(Names.StepEntityDataStrings, Names.StepEntityDataPack, new EntityData[] { stepEntity });
            return this;
        }

        protected override void onPropertiesSet()
        {
            // Base processing runs before the entries are rebuilt; OperationEvent uses the reverse
            // order.
            base.onPropertiesSet();
            PropertyCollection entries = Properties.Properties(Names.Entries);
            if (entries != null)
            {
                _entryCollection = new EntryCollection(entries);
            }
        }

        private static class Names
        {
            public const string CommandEvent = "CommandEvent";
            public const string Name = "Name";
            public const string Entries = "Entries";
            public const string Rebind = "Rebind";
            public const string CloseView = "CloseView";
            public const string ExecuteStart = "ExecuteStart";
            public const string DisableValidation = "DisableValidation";
            public const string ItemsPath = "ItemsPath";
            public const string ItemIndexes = "ItemIndexes";
            public const string StepEntityDataStrings = "StepEntityDataStrings";
            public const string StepEntityDataPack = "StepEntityDataPack";
        }
    }
}
