/*
 * Maps a LookupList to and from XML on top of the shared app resource loader, whose base
 * createFromXml and createXml handle the common fields before each override adds the list's own.
 * Reading fills the scalar fields through the GetString and GetLong helpers and appends one
 * LookupListValue for each Value child of LookupListValues, in document order. Writing mirrors
 * this field for field, passing 0 as the default to SetValue for the numeric fields. The
 * LookupListValues wrapper is written only when the list has entries.
 */
using System.Xml.Linq;
using alnevan.galnelio.appresource;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.entity.data.lookup.loader
{
    /// <summary>
    /// Reads and writes a LookupList element; its values are Value elements under LookupListValues.
    /// </summary>
    public class LookupListLoader : AppResourceLoaderBase<LookupList>
    {
        /// <summary>
        /// Without a session, the loader is built with a null session passed on to the base.
        /// </summary>
        public LookupListLoader() : this(null)
        {
        }

        public LookupListLoader(SessionInstance session)
            : base(LookupListXml.LookupList, LookupListXml.LookupLists, session)
        {
        }

        protected override void createFromXml(XElement lookupListXml, LookupList lookupList)
        {
            base.createFromXml(lookupListXml, lookupList);
            lookupList.Id = lookupListXml.GetLong(LookupListXml.Id);
            lookupList.AppName = lookupListXml.GetString(LookupListXml.AppName, null);
            lookupList.Label = lookupListXml.GetString(LookupListXml.Label, null);
            lookupList.Description = lookupListXml.GetString(LookupListXml.Description, null);
            lookupList.KeyField = lookupListXml.GetString(LookupListXml.KeyField, null);
            lookupList.PartitionId = lookupListXml.GetLong(LookupListXml.PartitionId);
            lookupList.Version = lookupListXml.GetLong(LookupListXml.Version);
            lookupList.ChildLevels = lookupListXml.GetLong(LookupListXml.ChildLevels);

            // A list element with no LookupListValues child leaves Values empty rather than
            // failing.
            var valuesXml = lookupListXml.Element(LookupListXml.LookupListValues);
            if (valuesXml != null)
            {
                // Only children named Value are read; other children of LookupListValues are
                // ignored.
                foreach (var valueXml in valuesXml.Elements(LookupListXml.Value))
                {
                    lookupList.Values.Add(new LookupListValue()
                    {
                        Value = valueXml.GetString(LookupListXml.Value, null),
                        Label = valueXml.GetString(LookupListXml.Label, null),
                        DisplayOrder = valueXml.GetLong(LookupListXml.DisplayOrder),
                        ParentValue = valueXml.GetString(LookupListXml.ParentValue, null)
                    });
                }
            }
        }

        protected override void createXml(LookupList lookupList, XElement lookupListXml)
        {
            base.createXml(lookupList, lookupListXml);
            lookupListXml.SetValue(LookupListXml.Id, lookupList.Id, 0L);
            lookupListXml.SetValue(LookupListXml.AppName, lookupList.AppName);
            lookupListXml.SetValue(LookupListXml.Label, lookupList.Label);
            lookupListXml.SetValue(LookupListXml.Description, lookupList.Description);
            lookupListXml.SetValue(LookupListXml.KeyField, lookupList.KeyField);
            lookupListXml.SetValue(LookupListXml.PartitionId, lookupList.PartitionId, 0L);
            lookupListXml.SetValue(LookupListXml.Version, lookupList.Version, 0L);
            lookupListXml.SetValue(LookupListXml.ChildLevels, lookupList.ChildLevels, 0L);

            // An empty list writes no LookupListValues element, and reading turns its absence back
            // into an empty Values list, so the round trip still matches.
            if (lookupList.Values.Count > 0)
            {
                var valuesXml = new XElement(LookupListXml.LookupListValues);
                foreach (var value in lookupList.Values)
                {
                    var valueXml = new XElement(LookupListXml.Value);
                    // The same LookupListXml.Value name serves both for the entry element and for
                    // the value field written inside it, matching how the reader looks both up.
                    valueXml.SetValue(LookupListXml.Value, value.Value);
                    valueXml.SetValue(LookupListXml.Label, value.Label);
                    valueXml.SetValue(LookupListXml.DisplayOrder, value.DisplayOrder, 0L);
                    valueXml.SetValue(LookupListXml.ParentValue, value.ParentValue);
                    valuesXml.Add(valueXml);
                }
                lookupListXml.Add(valuesXml);
            }
        }
    }
}
