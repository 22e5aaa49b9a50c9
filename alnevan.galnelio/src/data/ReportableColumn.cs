using alnevan.galnelio.entity;
using alnevan.galnelio.appresource;
namespace alnevan.galnelio.data
{
    /// <summary>
    /// A column definition for a ColumnReportDef.  Defines the properties of a column of a ColumnReport.
    /// </summary>
    public class ReportableColumn : AppResourceBase
    {

        private string _dataSourceField;

        /// <summary>
        /// The name of the DataView field whose values you would like to be included in the report.
        /// </summary>
        public string DataSourceField
        {
            get { return _dataSourceField; }
            set { _dataSourceField = value; }
        }

        private string _dataViewColumnRef;

        /// <summary>
        /// Holds a reference to a data view column, kept apart from DataSourceField. The copy
        /// constructor copies both.
        /// </summary>
        public string DataViewColumnRef
        {
            get { return _dataViewColumnRef; }
            set { _dataViewColumnRef = value; }
        }

        private string _headerLabel;

        /// <summary>
        /// The header label of the column.
        /// </summary>
        public string HeaderLabel
        {
            get { return _headerLabel; }
            set { _headerLabel = value; }
        }

        private EntityAttributeDataType _dataType;

        /// <summary>
        /// The data type of the column.
        /// </summary>
        public EntityAttributeDataType DataType
        {
            get { return _dataType; }
            set { _dataType = value; }
        }

        private bool _includeHasEntities;

        /// <summary>
        /// A flag indicating whether or not [has entities] should be included in the report.
        /// </summary>
        public bool IncludeHasEntities
        {
            get { return _includeHasEntities; }
            set { _includeHasEntities = value; }
        }

        private bool _useFormat;

        /// <summary>
        /// A flag indicating whether or not the format of the column should be used to create the value.
        /// </summary>
        public bool UseFormat
        {
            get { return _useFormat; }
            set { _useFormat = value; }
        }

        private string _entityName;

        /// <summary>
        /// Set only by direct assignment. The copy constructor does not carry it over.
        /// </summary>
        public string EntityName
        {
            get { return _entityName; }
            set { _entityName = value; }
        }
        /// <summary>
        /// Instantiates a new instance of the ReportableColumn.
        /// </summary>
        public ReportableColumn()
        {
            
        }

        /// <summary>
        /// Instantiates a new instance of the ReportableColumn.
        /// </summary>
        /// <param name="column">The ReportableColumn from which to create this ReportableColumn instance.</param>
        public ReportableColumn(ReportableColumn column)
        {
            // EntityName and DataType are not copied, so a copied column keeps their defaults
            // (null and the enum's zero value).
            DataSourceField = column.DataSourceField;
            HeaderLabel = column.HeaderLabel;
            DataViewColumnRef = column.DataViewColumnRef;
            IncludeHasEntities = column.IncludeHasEntities;
            UseFormat = column.UseFormat;
        }

    }
}
