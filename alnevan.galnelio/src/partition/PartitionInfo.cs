/*
 * Pairs a partition key with a UI menu; both start null, and the setters store the given
 * references with no checks.
 */
using alnevan.galnelio.ui;

namespace alnevan.galnelio.partition
{
    public class PartitionInfo
    {
        #region Fields
        private Menu _menu = default(Menu);
        private PartitionKey _key = default(PartitionKey);
        #endregion Fields

        #region Properties
        public Menu Menu
        {
            get { return _menu; }
            set { _menu = value; }
        }

        public PartitionKey Key
        {
            get { return _key; }
            set { _key = value; }
        }
        #endregion Properties
    }
}
