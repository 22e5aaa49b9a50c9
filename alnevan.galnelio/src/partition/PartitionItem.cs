/*
 * Describes one node of a partition tree: it links up through Parent and down through Children,
 * carries identifiers for its domain, partition, share and entity, and keeps counts of child
 * partitions by kind. All members are plain get/set pairs, so nothing keeps Parent and Children
 * consistent with each other; code that builds the tree must set both sides itself.
 */
using System;
using System.Collections.Generic;

namespace alnevan.galnelio.partition
{
    public class PartitionItem
    {
        #region Fields
        private String _appName;
        private String _listName;
        private String _name;
        /// <summary>
        /// Null until assigned; the class never creates the list, so callers must check for null
        /// before enumerating children.
        /// </summary>
        private List<PartitionItem> _children;
        private String _dataViewName;
        private String _domainKey;
        private Int64 _domainPartitionId = default(Int64);
        /// <summary>
        /// Starts as Guid.Empty while no share id has been assigned.
        /// </summary>
        private Guid _domainShareId = default(Guid);
        private String _entityDefName;
        /// <summary>
        /// Also null by default; each entry pairs an app name with an entity definition name,
        /// separate from the single EntityDefName kept on the item itself.
        /// </summary>
        private List<PartitionItemEntityDef> _entityDefs;
        private Int64 _entityId = default(Int64);
        /// <summary>
        /// The three child counts are stored separately and start at zero; they are not derived
        /// from Children, so they can differ from its length.
        /// </summary>
        private Int64 _domainPartitionChildCount = default(Int64);
        private Int64 _appPartitionChildCount = default(Int64);
        private Int64 _subPartitionChildCount = default(Int64);
        private String _iconUri;
        /// <summary>
        /// False until set; nothing ties it to whether Children is populated.
        /// </summary>
        private Boolean _isItemContainer = default(Boolean);
        private String _label;
        private String _number;
        /// <summary>
        /// Null for a root node; setting it does not add this item to the parent's Children.
        /// </summary>
        private PartitionItem _parent = default(PartitionItem);
        private Int64 _partitionId = default(Int64);
        private String _path;
        /// <summary>
        /// Holds the zero value of PartitionItemType until set.
        /// </summary>
        private PartitionItemType _type = default(PartitionItemType);
        #endregion Fields

        #region Properties
        public String AppName
        {
            get { return _appName; }
            set { _appName = value; }
        }

        public String ListName
        {
            get { return _listName; }
            set { _listName = value; }
        }

        public String Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public List<PartitionItem> Children
        {
            get { return _children; }
            set { _children = value; }
        }

        public String DataViewName
        {
            get { return _dataViewName; }
            set { _dataViewName = value; }
        }

        public String DomainKey
        {
            get { return _domainKey; }
            set { _domainKey = value; }
        }

        public Int64 DomainPartitionId
        {
            get { return _domainPartitionId; }
            set { _domainPartitionId = value; }
        }

        public Guid DomainShareId
        {
            get { return _domainShareId; }
            set { _domainShareId = value; }
        }

        public String EntityDefName
        {
            get { return _entityDefName; }
            set { _entityDefName = value; }
        }

        public List<PartitionItemEntityDef> EntityDefs
        {
            get { return _entityDefs; }
            set { _entityDefs = value; }
        }

        public Int64 EntityId
        {
            get { return _entityId; }
            set { _entityId = value; }
        }

        public Int64 DomainPartitionChildCount
        {
            get { return _domainPartitionChildCount; }
            set { _domainPartitionChildCount = value; }
        }

        public Int64 AppPartitionChildCount
        {
            get { return _appPartitionChildCount; }
            set { _appPartitionChildCount = value; }
        }

        public Int64 SubPartitionChildCount
        {
            get { return _subPartitionChildCount; }
            set { _subPartitionChildCount = value; }
        }

        public String IconUri
        {
            get { return _iconUri; }
            set { _iconUri = value; }
        }

        public Boolean IsItemContainer
        {
            get { return _isItemContainer; }
            set { _isItemContainer = value; }
        }

        public String Label
        {
            get { return _label; }
            set { _label = value; }
        }

        public String Number
        {
            get { return _number; }
            set { _number = value; }
        }

        public PartitionItem Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        public Int64 PartitionId
        {
            get { return _partitionId; }
            set { _partitionId = value; }
        }

        /// <summary>
        /// Stored as given; it is not computed from the Parent chain.
        /// </summary>
        public String Path
        {
            get { return _path; }
            set { _path = value; }
        }

        public PartitionItemType Type
        {
            get { return _type; }
            set { _type = value; }
        }
        #endregion Properties
    }
}
