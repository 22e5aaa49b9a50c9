/*
 * Plain data classes describe an outflow and what it produces. An OutflowDef names a definition
 * and holds its list of Operations. An Outflow holds the settings for one use: partition path and
 * id, how partitions are resolved, whether child partitions are included, its parameters and any
 * named entity sources. An OutflowResult gathers named Targets, whose TargetItems pair an id and
 * an Entity with references to files. The only behaviour is in the constructors: they create the
 * lists empty, except Outflow.NamedEntitySources, which stays null until set, and the OutflowDef
 * copy constructor gives the copy its own Operation objects.
 */
using System;
using System.Collections.Generic;

using alnevan.galnelio.entity;
using alnevan.galnelio.outflow.operation;
using alnevan.galnelio.parameter;

namespace alnevan.galnelio.outflow
{
    /*************/
    /* NamedEntitySource */
    /*************/
    public class NamedEntitySource
    {
        /********************/
        /* Fields/Properties */
        /********************/

        #region Fields/Properties
        
        public string Name { get; set; }
        /// <summary>
        /// The constructor creates Values as an empty list, so callers can add ids without a null
        /// check; Name starts null.
        /// </summary>
        public List<long> Values { get; set; }

        #endregion

        public NamedEntitySource()
        {
            Values = new List<long>();
        }
    }

    /**********/
    /* Outflow */
    /**********/

    #region Outflow
    public class Outflow
    {
        /********************/
        /* Fields/Properties */
        /********************/

        #region Fields/Properties

        private string _partitionPath;
        /// <summary>
        /// The setters store the partition id and the path side by side, with no check that both
        /// refer to the same partition.
        /// </summary>
        private long _partitionId; 
        private ResolvePartitionType _resolvePartition;
        private ChildPartitionType _childPartitionType;

        private string _name;
        private ParameterCollection _parameters;

        /// <summary>
        /// Unlike Parameters, the constructor does not create this list, so it is null until a
        /// caller assigns one.
        /// </summary>
        private List<NamedEntitySource> _namedEntitySources;

        public string PartitionPath
        {
            get { return _partitionPath; }
            set { _partitionPath = value; }
        }

        public long PartitionId
        {
            get { return _partitionId; }
            set { _partitionId = value; }
        }

        public ResolvePartitionType ResolvePartition
        {
            get { return _resolvePartition; }
            set { _resolvePartition = value; }
        }

        public ChildPartitionType ChildPartitionInclusion
        {
            get { return _childPartitionType; }
            set { _childPartitionType = value; }
        }

        
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }


        public ParameterCollection Parameters
        {
            get { return _parameters; }
            set { _parameters = value; }
        }

        public List<NamedEntitySource> NamedEntitySources
        {
            get { return _namedEntitySources; }
            set { _namedEntitySources = value; }
        }

        #endregion

        /// <summary>
        /// The constructor creates only Parameters. PartitionPath and Name stay null, PartitionId
        /// stays zero, and both enum settings hold their enum's zero value.
        /// </summary>
        public Outflow()
            : base()
        {
            Parameters = new ParameterCollection();
        }
    }
    #endregion Outflow

    /**************/
    /* OutflowDef */
    /**************/

    #region OutflowDef
    public class OutflowDef
    {
        /********************/
        /* Fields/Properties */
        /********************/

        #region Fields/Properties

        private string _name;
        private string _description;

        /// <summary>
        /// Operations keep list order; OutflowDefLoader reads and writes them through
        /// OperationLoader under an Operations element.
        /// </summary>
        private List<Operation> _operations;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public List<Operation> Operations
        {
            get { return _operations; }
            set { _operations = value; }
        }

        #endregion

        public OutflowDef()
        {
            // The list starts empty so that the copy constructor and other callers can add to it
            // without a null check.
            Operations = new List<Operation>();
        }

        /// <summary>
        /// Builds a copy whose Operations list and Operation objects are new, made by calling Copy
        /// on each source operation. A null source throws NullReferenceException at the first
        /// property read.
        /// </summary>
        public OutflowDef(OutflowDef outflowDef) : this()
        {
            Name = outflowDef.Name;
            Description = outflowDef.Description;

            // Copy operation method
            if (outflowDef.Operations != null)
            {
                // If the source list is null, the copy keeps the empty list created by this(), not
                // null.
                foreach (Operation operation in outflowDef.Operations)
                {
                    // Copy is virtual. TransformOperation returns a new TransformOperation, but
                    // the base Operation.Copy throws NotImplementedException, so an operation
                    // whose type does not override Copy makes this constructor throw.
                    Operations.Add(operation.Copy());
                }
            }
        }
    }
    #endregion OutflowDef

    /*****************/
    /* OutflowResult */
    /*****************/
    #region OutflowResult
    public class OutflowResult
    {
        /********************/
        /* Fields/Properties */
        /********************/

        #region Fields/Properties

        private string _name;
        private List<Target> _targets;

        public string Name 
        { 
            get { return _name; }
            set { _name = value; } 
        }

        public List<Target> Targets
        {
            get { return _targets; }
            set { _targets = value; }
        }

        #endregion

        public OutflowResult()
        {
            // Targets start empty, and each Target in turn starts with an empty Items list.
            Targets = new List<Target>();
        }
    }
    #endregion OutflowResult

    /**********/
    /* Target */
    /**********/
    #region Target
    public class Target
    {
        /********************/
        /* Fields/Properties */
        /********************/

        #region Fields/Properties

        private string _name;
        private List<TargetItem> _items;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public List<TargetItem> Items
        {
            get { return _items; }
            set { _items = value; }
        }

        #endregion

        public Target()
            :base()
        {
            Items = new List<TargetItem>();
        }
    }
    #endregion Target

    /**********/
    /* TargetFileItem */
    /**********/
    #region TargetFileItem
    public class TargetFileItem
    {
        /********************/
        /* Fields/Properties */
        /********************/

        public long FileId { get; set; }
        public string FileName { get; set; }
        public string CreatedByDisplayName { get; set; }
        public DateTime CreatedDateTime { get; set; }
        public long SizeInBytes { get; set; }
        public long PageCount { get; set; }

        public TargetFileItem() { }
    }
    #endregion TargetFileItem

    /**********/
    /* TargetItem */
    /**********/
    #region TargetItem
    public class TargetItem
    {
        /********************/
        /* Fields/Properties */
        /********************/

        #region Fields/Properties

        private long _id;
        /// <summary>
        /// The constructor leaves Entity null and creates only the References list.
        /// </summary>
        private Entity _entity;
        private List<TargetItemReference> _references;

        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public Entity Entity
        {
            get { return _entity; }
            set { _entity = value; }
        }

        public List<TargetItemReference> References
        {
            get { return _references; }
            set { _references = value; }
        }
        #endregion

        public TargetItem()
            :base() 
        {
            References = new List<TargetItemReference>();
        }


    }
    #endregion TargetItem

    /**********/
    /* TargetItemReference */
    /**********/
    #region TargetItemReference
    public class TargetItemReference
    {
        /********************/
        /* Fields/Properties */
        /********************/

        public string Type { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// FileId here and FileItem, which has its own FileId, are separate properties; nothing in
        /// this class keeps the two ids equal.
        /// </summary>
        public long FileId { get; set; }
        public TargetFileItem FileItem { get; set; }

        public TargetItemReference() { }

    }
    #endregion TargetItemReference
}
