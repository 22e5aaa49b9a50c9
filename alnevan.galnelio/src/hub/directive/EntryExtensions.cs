/*
 * Flattens entry trees into one list in depth-first pre-order, with each entry placed before its
 * children. For example, A with children B (which holds C) and D yields A, B, C, D. The sequence
 * overload does the same for each root in turn, appending the roots one after another.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.hub.directive
{
    public static class EntryExtensions
    {
        public static IEnumerable<Entry> AllEntries(this Entry entry)
        {
            var entries = new List<Entry>() {entry};
            fillEntries(entries, entry.Entries());
            
            return entries;
        }

        public static IEnumerable<Entry> AllEntries(this IEnumerable<Entry> entries)
        {
            var allEntriesList = new List<Entry>();

            foreach (var entry in entries)
            {
                allEntriesList.Add(entry);
                fillEntries(allEntriesList, entry.Entries());
            }

            return allEntriesList;
        }

        static void fillEntries(List<Entry> entries, IEnumerable<Entry> fromEntries)
        {
            foreach (var otherEntry in fromEntries)
            {
                entries.Add(otherEntry);
                fillEntries(entries, otherEntry.Entries());
            }
        }
    }
}
