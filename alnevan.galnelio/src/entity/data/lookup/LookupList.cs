/*
 * Holds a lookup list as an app resource that LookupListLoader reads and writes, with its entries
 * kept in insertion order in Values. The copying constructor builds a fresh LookupListValue for
 * every entry, so changing the copy's entries leaves the source list as it was.
 */
using System.Collections.Generic;
using alnevan.galnelio.appresource;
using alnevan.galnelio.entity.data.lookup.loader;
using alnevan.galnelio.loader;

namespace alnevan.galnelio.entity.data.lookup
{
    /// <summary>
    /// A named list of values to pick from, kept by an app (and partition).
    /// </summary>
    [Loader(typeof(LookupListLoader))]
    public class LookupList : AppResourceBase
    {
        public long Id { get; set; }
        public string AppName { get; set; }
        public string Label { get; set; }
        public string Description { get; set; }
        public string KeyField { get; set; }
        public long PartitionId { get; set; }
        public long Version { get; set; }
        public long ChildLevels { get; set; }
        public List<LookupListValue> Values { get; private set; }

        public LookupList()
        {
            // Values is created in each constructor and has a private setter, so callers add to
            // this list rather than replace it.
            Values = new List<LookupListValue>();
        }

        /// <summary>
        /// Copies the list and its values; the Id and PartitionId only with copyKeys.
        /// </summary>
        public LookupList(LookupList lookupList, bool copyKeys) : base(lookupList)
        {
            AppName = lookupList.AppName;
            Label = lookupList.Label;
            Description = lookupList.Description;
            KeyField = lookupList.KeyField;
            Version = lookupList.Version;
            ChildLevels = lookupList.ChildLevels;
            // Without copyKeys, Id and PartitionId keep their default of 0, so the copy carries no
            // identity of the source list or its partition.
            if (copyKeys)
            {
                Id = lookupList.Id;
                PartitionId = lookupList.PartitionId;
            }

            Values = new List<LookupListValue>();
            foreach (var value in lookupList.Values)
            {
                Values.Add(new LookupListValue(value));
            }
        }
    }
}
