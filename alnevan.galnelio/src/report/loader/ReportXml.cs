/*
 * String constants that name the parts of a stored report: metadata, data sources, fields,
 * filters, parameters, calculations, grouping and sorting, layout and margins, images, permissions
 * and the date and time formats. Most values equal their identifiers; the exceptions are the
 * calculation and margin constants. Singular and plural pairs such as Calculation and
 * Calculations, Field and Fields, and Report and Reports sit side by side.
 */
namespace alnevan.galnelio.report.loader
{
	public static class ReportXml
	{
		/// <summary>
		/// ApplicationName and AppName are distinct strings, "ApplicationName" and "AppName", not
		/// two names for one value.
		/// </summary>
		public const string ApplicationName = "ApplicationName";
		public const string AppName = "AppName";
		public const string Author = "Author";
		public const string Availability = "Availability";
		public const string AvailabilityGroups = "AvailabilityGroups";
		public const string Calculation = "Calculation";
		public const string Calculations = "Calculations";
		/// <summary>
		/// CalculationScope and CalculationType hold the short strings "Scope" and "Type", equal to
		/// the Scope and Type constants further down, so those two pairs compare equal as strings.
		/// </summary>
		public const string CalculationScope = "Scope";
		public const string CalculationType = "Type";
		public const string Content = "Content";
		public const string CreatedDateTime = "CreatedDateTime";
		public const string Criteria = "Criteria";
		public const string CurrencyFormat = "CurrencyFormat";
		public const string DataSource = "DataSource";
		public const string DataSourceName = "DataSourceName";
		public const string DataSourceSchema = "DataSourceSchema";
		public const string DataSources = "DataSources";
        public const string DataType = "DataType";
        public const string UseFormat = "UseFormat";
        public const string InputType = "InputType";
        public const string LookupListName = "LookupListName";
        public const string EntityDefName = "EntityDefName";
        public const string ExecutionDataType = "ExecutionDataType";
		public const string Designer = "Designer";
		public const string Description = "Description";
		/// <summary>
		/// Editor, Designer, ReportFile and Wizard are separate constants; the last three also
		/// appear as members of the ReportEditor enum.
		/// </summary>
		public const string Editor = "Editor";
		public const string EntityName = "EntityName";
		public const string EntityAttributeName = "EntityAttributeName";
		public const string Field = "Field";
		public const string Fields = "Fields";
		public const string Filters = "Filters";
		public const string GroupField = "GroupField";
        public const string Grouping = "Grouping";
		public const string Height = "Height";
		public const string HorizontalAlignment = "HorizontalAlignment";
        public const string HubDef = "HubDef";
        public const string Id = "Id";
 		public const string IsAuthor = "IsAuthor";
		public const string ImageData = "ImageData";
		public const string Interactive = "Interactive";
		public const string Label = "Label";
		public const string LastModifiedDateTime = "LastModifiedDateTime";
		public const string Layout = "Layout";
		public const string AlnevanReport = "AlnevanReport";
		public const string Margins = "Margins";
		/// <summary>
		/// The margin constants drop the Margin prefix, so MarginTop is "Top" and MarginBottom is
		/// "Bottom"; no other constant here shares these four values.
		/// </summary>
		public const string MarginBottom = "Bottom";
		public const string MarginLeft = "Left";
		public const string MarginRight = "Right";
		public const string MarginTop = "Top";
		public const string Name = "Name";
        public const string SourceReportName = "SourceReportName";
        /// <summary>
        /// Orientation, HorizontalAlignment, VerticalAlignment and SortOrder match the report enum
        /// type names OrientationEnum, HorizontalAlignmentEnum, VerticalAlignmentEnum and
        /// SortOrderEnum once the Enum suffix is dropped.
        /// </summary>
        public const string Orientation = "Orientation";
		public const string PaperSize = "PaperSize";
		public const string Parameter = "Parameter";
		public const string Parameters = "Parameters";
        public const string PartitionId = "PartitionId";
        public const string PartitionName = "PartitionName";
		public const string Permission = "Permission";
		public const string Ref = "Ref";
		public const string Report = "Report";
		public const string Reports = "Reports";
		public const string ReportImage = "ReportImage";
		public const string ReportImages = "ReportImages";
		public const string ReportSettings = "ReportSettings";
		public const string ReportFile = "ReportFile";
		public const string ReportTitle = "ReportTitle";
        public const string Sort = "Sort";
        public const string Sorting = "Sorting";
        public const string SortOrder = "SortOrder";
        public const string SourceId = "SourceId";
        public const string StiSerializer = "StiSerializer";
		public const string Type = "Type";
        public const string SelectPath = "SelectPath";
        public const string Scope = "Scope";
        public const string StandardHeader = "StandardHeader";
        public const string StandardFooter = "StandardFooter";
        public const string UserCanEdit = "UserCanEdit";
        public const string UserCanDelete = "UserCanDelete";
		public const string VariableName = "VariableName";
		public const string Version = "Version";
		public const string VerticalAlignment = "VerticalAlignment";
		public const string Where = "Where";
		public const string Width = "Width";
        public const string Wizard = "Wizard";

        /// <summary>
        /// These four strings equal the names of IReportCriteria's format properties,
        /// DateFormatShort through TimeFormatLong.
        /// </summary>
        public const string DateFormatShort = "DateFormatShort";
        public const string DateFormatLong = "DateFormatLong";
        public const string TimeFormatShort = "TimeFormatShort";
        public const string TimeFormatLong = "TimeFormatLong";
	}
}
