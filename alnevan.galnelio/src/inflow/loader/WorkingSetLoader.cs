/*
 * Reads and writes a WorkingSet as XML: its name and one entry element per entry, each holding
 * key, parent key, id, parent id, source name and an Entity element written by EntityLoader. On
 * writing, entries come from WorkingSetInfoByEntity, whose keys are entities and whose values
 * carry the entry details. On reading, each usable entry becomes a SourceItem that is passed to
 * WorkingSet.AddEntry with its source name and entity. Both directions use the session given to
 * the constructor.
 */
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.inflow.loader
{
    public class WorkingSetLoader : LoaderBase<WorkingSet>
    {
        public static class Xml
        {
            public const string WorkingSet = "WorkingSet";
            public const string WorkingSets = "WorkingSets";
            public const string Name = "Name";
            public const string Key = "Key";
            public const string KeyedEntity = "KeyedEntity";
            public const string KeyedEntities = "KeyedEntities";
            /// <summary>
            /// The stored names are WorkSetEntry and WorkSetEntries, unlike the constant names; the
            /// reader and writer both rely on these values.
            /// </summary>
            public const string WorkingSetEntry = "WorkSetEntry";
            public const string WorkingSetEntries = "WorkSetEntries";
            public const string Id = "Id";
            public const string ParentId = "ParentId";
            public const string SourceName = "SourceName";
            public const string ParentKey = "ParentKey";
            public const string Entity = "Entity";
        }

        public WorkingSetLoader(SessionInstance sessionInstance)
            : base(Xml.WorkingSet, Xml.WorkingSets, sessionInstance)
        {
        }

        /// <summary>
        /// Parses WorkingSet info from XML
        /// </summary>
        /// <param name="workingSetXml"></param>
        /// <param name="workingSet"></param>
        protected override void createFromXml(XElement workingSetXml, WorkingSet workingSet)
        {
            workingSet.Name = workingSetXml.GetString(Xml.Name);

            var entriesXml = workingSetXml.Element(Xml.WorkingSetEntries);
            if (entriesXml != null)
            {
                // One EntityLoader, with this loader's session, is reused for every entry.
                var entityLoader = new EntityLoader(Session);
                foreach (var entryXml in entriesXml.Elements(Xml.WorkingSetEntry))
                {
                    var key = entryXml.GetString(Xml.Key);
                    var parentKey = entryXml.GetString(Xml.ParentKey);
                    // Ids are read as strings so that an absent value counts as empty in the check
                    // below and is only then parsed.
                    var idStr = entryXml.GetString(Xml.Id);
                    var parentIdStr = entryXml.GetString(Xml.ParentId);
                    var sourceName = entryXml.GetString(Xml.SourceName);

                    // An entry is skipped only when all five values are empty; if any one is
                    // present, it is loaded. Example: an entry with only a SourceName still goes
                    // on.
                    if (!(string.IsNullOrEmpty(key) && string.IsNullOrEmpty(parentKey) && string.IsNullOrEmpty(idStr) && string.IsNullOrEmpty(parentIdStr) && string.IsNullOrEmpty(sourceName)))
                    {
                        var entityXml = entryXml.Element(Xml.Entity);
                        // Entries without an Entity element are skipped, even when their other
                        // values are set.
                        if (entityXml != null)
                        {
                            var entity = entityLoader.CreateFromXml(entityXml);
                            long id = 0, parentId = 0;
                            // A missing or non-numeric id leaves 0, because TryParse sets its out
                            // value to 0 when it fails.
                            long.TryParse(idStr, out id);
                            long.TryParse(parentIdStr, out parentId);

                            // The same entity is set on the SourceItem and also passed to
                            // AddEntry.
                            var sourceItem = new SourceItem { Key = key, ParentKey = parentKey, Id = id, ParentId = parentId, Entity = entity };
                            workingSet.AddEntry(sourceName, sourceItem, entity);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates the xml for a working set
        /// </summary>
        /// <param name="workingSet"></param>
        /// <param name="workingSetXml"></param>
        protected override void createXml(WorkingSet workingSet, XElement workingSetXml)
        {
            workingSetXml.SetValue(Xml.Name, workingSet.Name);

            // When there are no entries, only the name is written.
            if (workingSet.WorkingSetInfoByEntity != null && workingSet.WorkingSetInfoByEntity.Any())
            {
                var entriesXml = new XElement(Xml.WorkingSetEntries);

                var entityLoader = new EntityLoader(Session);
                foreach (var workingSetEntryInfo in workingSet.WorkingSetInfoByEntity)
                {
                    var entity = workingSetEntryInfo.Key;
                    var workingSetEntry = workingSetEntryInfo.Value;
                    // Entries whose value is null are left out entirely.
                    if (workingSetEntry != null)
                    {
                        var entryXml = new XElement(Xml.WorkingSetEntry);
                        entryXml.SetValue(Xml.Key, workingSetEntry.Key);
                        entryXml.SetValue(Xml.ParentKey, workingSetEntry.ParentKey);
                        // Id and ParentId are written with 0 as the default; on reading, an absent
                        // value also becomes 0.
                        entryXml.SetValue(Xml.Id, workingSetEntry.Id, 0);
                        entryXml.SetValue(Xml.ParentId, workingSetEntry.ParentId, 0);
                        entryXml.SetValue(Xml.SourceName, workingSetEntry.SourceName);
                        // An entry with a null entity key gets no Entity element, so the reader
                        // will skip that entry.
                        if (entity != null)
                        {
                            var entityXml = entityLoader.CreateXml(entity, Xml.Entity);
                            entryXml.Add(entityXml);
                        }
                        entriesXml.Add(entryXml);
                    }
                }
                workingSetXml.Add(entriesXml);
            }
        }
    }
}
