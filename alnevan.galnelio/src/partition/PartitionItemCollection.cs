/*
 * Wraps a list of partition items; the list starts null, and the setter keeps the caller's list by
 * reference, so both sides share it.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.partition
{
    public class PartitionItemCollection
    {
        #region Fields
        private List<PartitionItem> _items = default(List<PartitionItem>);
        #endregion Fields

        #region Properties
        public List<PartitionItem> Items
        {
            get { return _items; }
            set { _items = value; }
        }
        #endregion Properties
    }
}
