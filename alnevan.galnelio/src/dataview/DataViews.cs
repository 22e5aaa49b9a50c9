/*
 * Defines the data view model: DataView describes one view with its columns, column references,
 * data source, criteria, sorts, filters and key. DataViewDef holds column definitions and a data
 * source, and DataViewConfiguration groups lists of both. Each of these three classes has a
 * default constructor that fills every collection and nested object with new empty instances. Each
 * also has a copy constructor that rebuilds lists item by item through the items' own copy
 * constructors. Copying a configuration passes its copyKeys flag down to each view and definition,
 * which then either copies the key or gives the copy a fresh EntityKey.
 */
using System.Collections.Generic;
using alnevan.galnelio.common;
using alnevan.galnelio.data;
using alnevan.galnelio.entity;
using alnevan.galnelio.ui;
using System.Linq;
using alnevan.galnelio.condition;

namespace alnevan.galnelio.dataview
{
    /// <summary>
    /// One data view; the fields back plain get/set properties, and nothing checks their values.
    /// </summary>
    public class DataView
    {
        private string _appName;
        private List<Control> _columns;
        private List<DataViewColumnRef> _columnsReferences;
        private DataSource _dataSource;
        private DataSourceCriteria _dataSourceCriteria;
        private string _dataViewDef;
        private string _doubleClickAction;
        private string _groupBy;
        private string _groupByDataSource;
        private long _groupByLookupListId;
        private bool _isDefault;
        private bool _isEditable;
        private string _label;
        private string _listName;
        private string _name;

        private string _selectAction;
        private List<Sort> _sorts;

        private string _type;
        private List<Conditional> _where;

        private EntityKey _key;


        /// <summary>
        /// Starts with empty lists and a new DataSource, DataSourceCriteria and EntityKey, so none
        /// of these properties is null until a setter assigns null.
        /// </summary>
        public DataView()
        {
            DataSource = new DataSource();
            DataSourceCriteria = new DataSourceCriteria();
            Columns = new List<Control>();
            ColumnsReferences = new List<DataViewColumnRef>();
            Where = new List<Conditional>();
            Key = new EntityKey();
            Sorts = new List<Sort>();
        }

        /// <summary>
        /// Strings and scalars are assigned as they are. Each list becomes a new list of copied
        /// items, and a null list in the source gives an empty list, so the copy never has null
        /// collections. With copyKeys false, the copy gets a new EntityKey instead of the source's
        /// key.
        /// </summary>
        public DataView(DataView dataView, bool copyKeys)
        {
            AppName = dataView.AppName;
            this.DataViewDef = dataView.DataViewDef;
            DoubleClickAction = dataView.DoubleClickAction;
            GroupBy = dataView.GroupBy;
            GroupByDataSource = dataView.GroupByDataSource;
            GroupByLookupListId = dataView.GroupByLookupListId;
            IsDefault = dataView.IsDefault;
            IsEditable = dataView.IsEditable;
            Label = dataView.Label;
            ListName = dataView.ListName;
            Name = dataView.Name;
            SelectAction = dataView.SelectAction;
            Type = dataView.Type;

            Columns = new List<Control>();
            if (dataView.Columns != null)
            {
                foreach (var control in dataView.Columns)
                {
                    // Each Control goes through its copy constructor, so the copy's list holds new
                    // Control objects, not the source's.
                    Columns.Add(new Control(control));
                }
            }

            ColumnsReferences = new List<DataViewColumnRef>();
            if (dataView.ColumnsReferences != null)
            {
                foreach (var dataViewColumnRef in dataView.ColumnsReferences)
                {
                    ColumnsReferences.Add(new DataViewColumnRef(dataViewColumnRef));
                }
            }


            // DataSourceCriteria is taken over from the source view; a null one becomes a new
            // instance, as the default constructor creates it.
            DataSourceCriteria = dataView.DataSourceCriteria ?? new DataSourceCriteria();
            // Unlike the criteria above, which is the same instance as the source's, the
            // DataSource is rebuilt through its copy constructor; a null one becomes a new
            // DataSource.
            DataSource = dataView.DataSource != null ? new DataSource(dataView.DataSource) : new DataSource();

            // The key is copied only when copyKeys is true and the source has a key. For example,
            // copyKeys false gives a new EntityKey even when the source's key is set, so the copy
            // does not carry the source's key.
            Key = copyKeys && (dataView.Key != null) ? new EntityKey(dataView.Key) : new EntityKey();

            Sorts = new List<Sort>();
            if (dataView.Sorts != null)
            {
                foreach (var sort in dataView.Sorts)
                {
                    Sorts.Add(new Sort(sort));
                }
            }

            // Filters are copied like sorts: a new Conditional is made per entry, and the list is
            // empty when the source has none.
            Where = new List<Conditional>();
            if (dataView.Where != null)
            {
                foreach (var conditional in dataView.Where)
                {
                    Where.Add(new Conditional(conditional));
                }
            }
        }

        public string AppName
        {
            get { return _appName; }
            set { _appName = value; }
        }
        /// <summary>
        /// Holds Control objects, not DataViewColumn instances.
        /// </summary>
        public List<Control> Columns
        {
            get { return _columns; }
            set { _columns = value; }
        }

        public List<DataViewColumnRef> ColumnsReferences
        {
            get { return _columnsReferences; }
            set { _columnsReferences = value; }
        }

        public DataSource DataSource
        {
            get { return _dataSource; }
            set { _dataSource = value; }
        }

        public DataSourceCriteria DataSourceCriteria
        {
            get { return _dataSourceCriteria; }
            set { _dataSourceCriteria = value; }
        }

        public string DataViewDef
        {
            get { return _dataViewDef; }
            set { _dataViewDef = value; }
        }

        public string DoubleClickAction
        {
            get { return _doubleClickAction; }
            set { _doubleClickAction = value; }
        }

        public string GroupBy
        {
            get { return _groupBy; }
            set { _groupBy = value; }
        }

        public string GroupByDataSource
        {
            get { return _groupByDataSource; }
            set { _groupByDataSource = value; }
        }

        public long GroupByLookupListId
        {
            get { return _groupByLookupListId; }
            set { _groupByLookupListId = value; }
        }

        public bool IsDefault
        {
            get { return _isDefault; }
            set { _isDefault = value; }
        }

        public bool IsEditable
        {
            get { return _isEditable; }
            set { _isEditable = value; }
        }

        public EntityKey Key
        {
            get { return _key; }
            set { _key = value; }
        }

        public string Label
        {
            get { return _label; }
            set { _label = value; }
        }

        public string ListName
        {
            get { return _listName; }
            set { _listName = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string SelectAction
        {
            get { return _selectAction; }
            set { _selectAction = value; }
        }

        public List<Sort> Sorts
        {
            get { return _sorts; }
            set { _sorts = value; }
        }

        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public List<Conditional> Where
        {
            get { return _where; }
            set { _where = value; }
        }

        /// <summary>
        /// True when there is no key or its PartitionId is anything but -1: PartitionId 3 gives
        /// true, PartitionId -1 gives false, and a null Key gives true. The constructors always set
        /// a Key, so the null case arises only through the setter.
        /// </summary>
        public bool CanDelete
        {
            get { return (Key == null) || Key.PartitionId != -1L; }
        }
    }

    /// <summary>
    /// Column description with a data source field, data type, format, header label, sort flag and
    /// order. It has only the implicit constructor, so its strings start null, IsSortable false and
    /// Order 0.
    /// </summary>
    public class DataViewColumn
    {
        private string _dataSourceField;
        private EntityAttributeDataType _dataType;
        private string _format;
        private string _headerLabel;
        private bool _isSortable;
        private int _order;

        public string DataSourceField
        {
            get { return _dataSourceField; }
            set { _dataSourceField = value; }
        }

        public EntityAttributeDataType DataType
        {
            get { return _dataType; }
            set { _dataType = value; }
        }

        public string Format
        {
            get { return _format; }
            set { _format = value; }
        }
        public string HeaderLabel
        {
            get { return _headerLabel; }
            set { _headerLabel = value; }
        }

        public bool IsSortable
        {
            get { return _isSortable; }
            set { _isSortable = value; }
        }

        public int Order
        {
            get { return _order; }
            set { _order = value; }
        }
    }

    /// <summary>
    /// Column reference holding a ColumnDef string, an Order and a reverse-sort flag. DataView
    /// keeps these in ColumnsReferences, and its copy constructor copies them through the
    /// constructor below.
    /// </summary>
    public class DataViewColumnRef
    {
        private string _columnDef;
        private int _order;
        private bool _isReverseSorting;

        public string ColumnDef
        {
            get { return _columnDef; }
            set { _columnDef = value; }
        }
        public int Order
        {
            get { return _order; }
            set { _order = value; }
        }

        public bool IsReverseSorting
        {
            get { return _isReverseSorting; }
            set { _isReverseSorting = value; }
        }

        public DataViewColumnRef()
        {

        }

        /// <summary>
        /// Copies all three values; the ColumnDef string is the same reference, and the others are
        /// value types.
        /// </summary>
        public DataViewColumnRef(DataViewColumnRef dataViewColumnRef)
        {
            ColumnDef = dataViewColumnRef.ColumnDef;
            Order = dataViewColumnRef.Order;
            IsReverseSorting = dataViewColumnRef.IsReverseSorting;
        }
    }

    /// <summary>
    /// Top-level container with one list of DataView and one of DataViewDef; both constructors
    /// leave both lists non-null.
    /// </summary>
    public class DataViewConfiguration
    {
        private List<DataView> _dataViews;
        private List<DataViewDef> _dataViewsDef;

        public List<DataView> DataViews
        {
            get { return _dataViews; }
            set { _dataViews = value; }
        }

        public List<DataViewDef> DataViewsDef
        {
            get { return _dataViewsDef; }
            set { _dataViewsDef = value; }
        }

        public DataViewConfiguration()
        {
            DataViews = new List<DataView>();
            DataViewsDef = new List<DataViewDef>();
        }

        /// <summary>
        /// Each view and definition is copied with the same copyKeys flag, so one flag decides
        /// whether every key in the new configuration comes from the source or is fresh. Null lists
        /// in the source give empty lists.
        /// </summary>
        public DataViewConfiguration(DataViewConfiguration dataViewConfiguration, bool copyKeys)
        {
            DataViews = new List<DataView>();
            if (dataViewConfiguration.DataViews != null)
            {
                foreach (var dataView in dataViewConfiguration.DataViews)
                {
                    DataViews.Add(new DataView(dataView, copyKeys));
                }
            }

            DataViewsDef = new List<DataViewDef>();
            if (dataViewConfiguration.DataViewsDef != null)
            {
                foreach (var dataViewDef in dataViewConfiguration.DataViewsDef)
                {
                    DataViewsDef.Add(new DataViewDef(dataViewDef, copyKeys));
                }
            }
        }
    }

    /// <summary>
    /// Definition of a view's columns and data source, with a name, label, list name, key and a
    /// DataSourceFromDataView value.
    /// </summary>
    public class DataViewDef
    {
        /// <summary>
        /// Column definitions, each a ColumnDef with its own Control and print settings.
        /// </summary>
        private List<ColumnDef> _columnsDef;
        private DataSource _dataSource;

        
        private string _appName;
        private string _name;
        private string _label;
        private string _listName;
        private EntityKey _key;
        private BooleanType _dataSourceFromDataView;

        public DataViewDef()
        {
            DataSource = new DataSource();
            ColumnsDef = new List<ColumnDef>();
            Key = new EntityKey();
        }

        /// <summary>
        /// ColumnsDef is rebuilt through ColumnDef's copy constructor, which needs a non-null
        /// PrintSettings on every entry. DataSource is rebuilt or newly created, and the key
        /// follows the same copyKeys rule as in DataView. DataSourceFromDataView is assigned as it
        /// is.
        /// </summary>
        public DataViewDef(DataViewDef dataViewDef, bool copyKeys)
        {
            AppName = dataViewDef.AppName;
            Name = dataViewDef.Name;
            Label = dataViewDef.Label;
            ListName = dataViewDef.ListName;
            DataSourceFromDataView = dataViewDef.DataSourceFromDataView;

            ColumnsDef = new List<ColumnDef>();
            if (dataViewDef.ColumnsDef != null)
            {
                foreach (ColumnDef columnDef in dataViewDef.ColumnsDef)
                {
                    ColumnsDef.Add(new ColumnDef(columnDef));
                }
            }

            DataSource = dataViewDef.DataSource == null ? new DataSource() : new DataSource(dataViewDef.DataSource);
            Key = copyKeys && (dataViewDef.Key != null) ? new EntityKey(dataViewDef.Key) : new EntityKey();
        }

        public List<ColumnDef> ColumnsDef
        {
            get { return _columnsDef; }
            set { _columnsDef = value; }
        }

        public DataSource DataSource
        {
            get { return _dataSource; }
            set { _dataSource = value; }
        }

        public string AppName
        {
            get { return _appName; }
            set { _appName = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Label
        {
            get { return _label; }
            set { _label = value; }
        }

        public string ListName
        {
            get { return _listName; }
            set { _listName = value; }
        }

        public EntityKey Key
        {
            get { return _key; }
            set { _key = value; }
        }

        public BooleanType DataSourceFromDataView
        {
            get { return _dataSourceFromDataView; }
            set { _dataSourceFromDataView = value; }
        }
    }
}
