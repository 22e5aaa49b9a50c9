/*
 * Describes one app to open at startup: its partition id, domain key, app host type, menu key and
 * sort order, kept as plain properties with backing fields. StartupAppLoader maps it to and from a
 * StartupApp XML element.
 */
namespace alnevan.galnelio.account.preferences
{
    public class StartupApp
    {
        private long _partitionId;
        public long PartitionId
        {
            get
            {
                return _partitionId;
            }

            set
            {
                _partitionId = value;
            }
        }
        private string _domainKey;
        public string DomainKey
        {
            get
            {
                return _domainKey;
            }

            set
            {
                _domainKey = value;
            }
        }
        private string _appHostType;
        public string AppHostType
        {
            get
            {
                return _appHostType;
            }

            set
            {
                _appHostType = value;
            }
        }
        private string _menuKey;
        public string MenuKey
        {
            get
            {
                return _menuKey;
            }

            set
            {
                _menuKey = value;
            }
        }

        /// <summary>
        /// Nothing here keeps SortOrder unique or positive, so two apps can share a value.
        /// </summary>
        private int _sortOrder;
        public int SortOrder
        {
            get
            {
                return _sortOrder;
            }

            set
            {
                _sortOrder = value;
            }
        }
    }
}
