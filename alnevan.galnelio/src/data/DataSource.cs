/*
 * Holds the settings of a data source: its from, select, where, sort and group lists, parameters,
 * scripts, and its access, save, select and partition modes. Every constructor runs initialize
 * first, so each collection starts as an empty instance and each mode starts with a default. The
 * copy constructor then copies the simple values and rebuilds each collection item by item through
 * the item types' own copy constructors. The remaining methods match names case-insensitively,
 * test access flags and look up parameters by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.appresource;
using alnevan.galnelio.common;
using alnevan.galnelio.condition;
using alnevan.galnelio.data.loader;
using alnevan.galnelio.hub.query;
using alnevan.galnelio.loader;
using alnevan.galnelio.parameter;
using alnevan.galnelio.permission;
using alnevan.galnelio.script;
using alnevan.galnelio.service.get;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.data
{
    [Loader(typeof(DataSourceLoader))]
    public class DataSource : AppResourceBase
    {
        #region Properties

        /// <summary>
        /// initialize does not set this, so a new instance keeps the type's default until a loader
        /// or caller assigns it.
        /// </summary>
        private BooleanType _loadDefaultsWithContext;

        public BooleanType LoadDefaultsWithContext
        {
            get { return _loadDefaultsWithContext; }
            set { _loadDefaultsWithContext = value; }
        }

        private List<EntityDefDependency> _entityDefDependencies;

        public List<EntityDefDependency> EntityDefDependencies
        {
            get { return _entityDefDependencies; }
            set { _entityDefDependencies = value; }
        }

        private PartitionScope _partitionScope;

        public PartitionScope PartitionScope
        {
            get { return _partitionScope; }
            set { _partitionScope = value; }
        }

        private List<From> _from;
        public List<From> From
        {
            get { return _from; }
            set { _from = value; }
        }

        private List<GetResult> _getResults;

        public List<GetResult> GetResults
        {
            get { return _getResults; }
            set { _getResults = value; }
        }

        private String _lineageEntityDef;

        public String LineageEntityDef
        {
            get { return _lineageEntityDef; }
            set { _lineageEntityDef = value; }
        }


        /// <summary>
        /// initialize leaves this unset, so it is null unless assigned; the copy constructor clones
        /// it only when the source has one.
        /// </summary>
        public In In { get; set; }

        private List<DataSourceGroup> _group;

        public List<DataSourceGroup> Group
        {
            get { return _group; }
            set { _group = value; }
        }


        private String _ref;

        public String Ref
        {
            get { return _ref; }
            set { _ref = value; }
        }

        private ParameterCollection _parameters;

        public ParameterCollection Parameters
        {
            get { return _parameters; }
            set { _parameters = value; }
        }

        /// <summary>
        /// initialize does not set this, and the copy constructor copies it as is rather than
        /// building a new instance.
        /// </summary>
        private Permission _permission;

        public Permission Permission
        {
            get { return _permission; }
            set { _permission = value; }
        }

        /// <summary>
        /// initialize leaves this null; the copy constructor builds a new Query only when the
        /// source has one.
        /// </summary>
        private Query _query;

        public Query Query
        {
            get { return _query; }
            set { _query = value; }
        }

        private DataSourceSaveMode _saveMode;

        public DataSourceSaveMode SaveMode
        {
            get { return _saveMode; }
            set { _saveMode = value; }
        }

        /// <summary>
        /// This is a set, so adding the same entity def name twice keeps one entry.
        /// </summary>
        private HashSet<string> _notificationEntityDefs;

        public HashSet<string> NotificationEntityDefs
        {
            get { return _notificationEntityDefs; }
            set { _notificationEntityDefs = value; }
        }

        private List<Select> _select;
        public List<Select> Select
        {
            get { return _select; }
            set { _select = value; }
        }

        private DataSourceSelectMode _selectMode;

        public DataSourceSelectMode SelectMode
        {
            get { return _selectMode; }
            set { _selectMode = value; }
        }

        private DataSourceChildPartitionMode _childPartitionMode;

        public DataSourceChildPartitionMode ChildPartitionMode
        {
            get { return _childPartitionMode; }
            set { _childPartitionMode = value; }
        }

        private List<Sort> _sort;
        public List<Sort> Sort
        {
            get { return _sort; }
            set { _sort = value; }
        }

        private List<Conditional> _where;
        public List<Conditional> Where
        {
            get { return _where; }
            set { _where = value; }
        }

        private DataSourceAccessType _access;
        public DataSourceAccessType Access
        {
            get { return _access; }
            set { _access = value; }
        }

        private string _description;
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        private String _label;

        public String Label
        {
            get { return _label; }
            set { _label = value; }
        }

        private String _version;
        public String Version
        {
            get { return _version; }
            set { _version = value; }
        }

        private ScriptSettings _platformScript;
        public ScriptSettings PlatformScript
        {
            get { return _platformScript; }
            set { _platformScript = value; }
        }

        private ScriptSettings _hostScript;
        public ScriptSettings HostScript
        {
            get { return _hostScript; }
            set { _hostScript = value; }
        }


        /// <summary>
        /// The copy constructor assigns the source's dictionary itself, so a copy and its source
        /// share one dictionary and a change through either shows in both.
        /// </summary>
        private Dictionary<String, Sort.SortOrder> _sortStates;

        public Dictionary<String, Sort.SortOrder> SortStates
        {
            get { return _sortStates; }
            set { _sortStates = value; }
        }

        private string _source;

        public string Source
        {
            get { return _source; }
            set { _source = value; }
        }

        private string _sourceField;

        public string SourceField
        {
            get { return _sourceField; }
            set { _sourceField = value; }
        }

        private bool _deleted;

        public bool Deleted
        {
            get { return _deleted; }
            set { _deleted = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Collections start empty and modes start at their defaults (Read access, IsDirty save,
        /// Data select, App partition scope).
        /// </summary>
        public DataSource()
        {
            initialize();
        }

        public DataSource(String name)
        {
            initialize();
            // Name is set after initialize, so the defaults are in place before the name is
            // assigned.
            Name = name;
        }

        /// <summary>
        /// The base constructor runs first, then initialize replaces every collection with a new
        /// empty one before the copy loops add to them. As a result, the copy never shares these
        /// lists with the source.
        /// </summary>
        public DataSource(DataSource dataSource)
            : base(dataSource)
        {
            initialize();

            Access = dataSource.Access;
            ChildPartitionMode = dataSource.ChildPartitionMode;
            Description = dataSource.Description;
            Source = dataSource.Source;
            SourceField = dataSource.SourceField;
            LoadDefaultsWithContext = dataSource.LoadDefaultsWithContext;
            LineageEntityDef = dataSource.LineageEntityDef;
            Deleted = dataSource.Deleted;
            // When a source collection is null, its loop is skipped and the copy keeps the empty
            // collection from initialize, so a null in the source becomes empty here rather than
            // null.
            if (dataSource.NotificationEntityDefs != null)
            {
                foreach (String notificationEntityDef in dataSource.NotificationEntityDefs)
                {
                    NotificationEntityDefs.Add(notificationEntityDef);
                }
            }
            if (dataSource.From != null)
            {
                foreach (From f in dataSource.From)
                {
                    From.Add(new From(f));
                }
            }
            if (dataSource.GetResults != null)
            {
                foreach (GetResult getResult in dataSource.GetResults)
                {
                    GetResults.Add(new GetResult(getResult));
                }
            }
            if (dataSource.Group != null)
            {
                foreach (DataSourceGroup dataSourceGroup in dataSource.Group)
                {
                    Group.Add(new DataSourceGroup(dataSourceGroup));
                }
            }
            // Name is assigned again here even though the base constructor also received the
            // source.
            IsProtected = dataSource.IsProtected;
            Label = dataSource.Label;
            Name = dataSource.Name;
            if (dataSource.Parameters != null)
            {
                foreach (Parameter parameter in dataSource.Parameters)
                {
                    Parameters.Add(new Parameter(parameter));
                }
            }
            PartitionScope = dataSource.PartitionScope;
            Permission = dataSource.Permission;
            // Unlike HostScript and PlatformScript below, a null source Query stays null in the
            // copy.
            Query = dataSource.Query != null ? new Query(dataSource.Query) : null;
            Ref = dataSource.Ref;
            SaveMode = dataSource.SaveMode;
            if (dataSource.Select != null)
            {
                foreach (Select select in dataSource.Select)
                {
                    Select.Add(new Select(select));
                }
            }
            SelectMode = dataSource.SelectMode;
            if (dataSource.Sort != null)
            {
                foreach (Sort sort in dataSource.Sort)
                {
                    Sort.Add(new Sort(sort));
                }
            }
            // This copies the dictionary reference, not its entries, so the two objects share it.
            SortStates = dataSource.SortStates;
            Version = dataSource.Version;
            if (dataSource.Where != null)
            {
                foreach (Conditional where in dataSource.Where)
                {
                    Where.Add(new Conditional(where));
                }
            }
            // When the source script is null, the empty ScriptSettings created by initialize is
            // kept instead of copying null.
            if (dataSource.HostScript != null)
            {
                HostScript = new ScriptSettings(dataSource.HostScript);
            }
            if (dataSource.PlatformScript != null)
            {
                PlatformScript = new ScriptSettings(dataSource.PlatformScript);
            }
            if (dataSource.EntityDefDependencies != null)
            {
                foreach (EntityDefDependency dependency in dataSource.EntityDefDependencies)
                {
                    EntityDefDependencies.Add(new EntityDefDependency(dependency));
                }
            }
            if (dataSource.In != null)
            {
                this.In = new In(dataSource.In);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Each name is first reduced to its object-name part by ObjectNameHelper, and the two
        /// parts are lowercased before comparing. Two names whose object parts differ only in
        /// letter case therefore count as equal.
        /// </summary>
        public bool IsEqualTo(String dataSourceName)
        {
            var localName = ObjectNameHelper.GetObjectNameFromCompositeName(Name);
            var otherName = ObjectNameHelper.GetObjectNameFromCompositeName(dataSourceName);

            return localName.ToLower() == otherName.ToLower();
        }

        /// <summary>
        /// Access is treated as bit flags: the result is true only when every bit set in the
        /// argument is also set in Access. With the default Access of Read, CheckAccess(Read) is
        /// true. An argument with no bits set always gives true.
        /// </summary>
        public bool CheckAccess(DataSourceAccessType access)
        {
            return ((Access & access) == access);
        }

        /// <summary>
        /// Sets the defaults the constructors rely on, so the copy loops, HasParameter and
        /// GetParameterValue can use the collections without null checks. A caller that assigns
        /// null through a setter brings back the null case.
        /// </summary>
        private void initialize()
        {
            Access = DataSourceAccessType.Read;
            SaveMode = DataSourceSaveMode.IsDirty;
            SelectMode = DataSourceSelectMode.Data;
            PartitionScope = PartitionScope.App;
            From = new List<From>();
            Group = new List<DataSourceGroup>();
            Parameters = new ParameterCollection();
            Select = new List<Select>();
            Sort = new List<Sort>();
            Where = new List<Conditional>();
            GetResults = new List<GetResult>();
            SortStates = new Dictionary<string, Sort.SortOrder>();
            HostScript = new ScriptSettings();
            PlatformScript = new ScriptSettings();
            EntityDefDependencies = new List<EntityDefDependency>();
            NotificationEntityDefs = new HashSet<string>();
        }

        public bool HasParameter(string parameterName)
        {
            // The name match is exact and case-sensitive, unlike IsEqualTo.
            return Parameters.Any(p => p.Name == parameterName);
        }

        public string GetParameterValue(string parameterName)
        {
            // When several parameters share the name, only the first one in collection order is
            // used.
            var parameter = Parameters.FirstOrDefault(p => p.Name == parameterName);
            if (parameter != null)
                return parameter.Value;

            // A missing parameter returns an empty string, so callers cannot tell it apart from a
            // parameter whose value is empty; use HasParameter for that.
            return string.Empty;
        }

        #endregion
    }
}
