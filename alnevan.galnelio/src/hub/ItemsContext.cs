/*
 * Holds an items path, item indexes and a parent id, fixed at construction because the setters are
 * private. The index sequence is kept as given, so a lazy sequence runs again on each enumeration.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.hub
{
    public class ItemsContext
    {
        public ItemsContext(string itemsPath, IEnumerable<long> itemIndexes, long parentId)
        {
            ItemsPath = itemsPath;
            ItemIndexes = itemIndexes;
            ParentId = parentId;
        }
        public IEnumerable<long> ItemIndexes { get; private set; }
        public long ParentId { get; private set; }
        public string ItemsPath { get; private set; }
    }
}
