/*
 * Defines the shared vocabulary for data sources: numeric error codes, enums that choose access,
 * partition, save, select and copy behaviour, and string constants for element names, system
 * parameters and full data source names. Nothing here runs. Other code reads and writes these
 * values, so changing a string or number changes what that code produces or recognizes. Four enums
 * carry the Flags attribute and the rest list single choices. DataState and PartitionScope are
 * typed as byte, so their values must stay within 0 to 255.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.ServiceModel;
using System.ServiceModel.Syndication;
using System.Net.Http.Headers;

using Newtonsoft.Json;
using alnevan.galnelio.file;
using alnevan.galnelio.domain;
using alnevan.galnelio.entity;
using alnevan.galnelio.utility;
using alnevan.galnelio.option;

namespace alnevan.galnelio.data
{
	/// <summary>
	/// Schema errors sit in the block bounded by the Begin and End constants, 1000 to 1099.
	/// Unknown, ExceedsMaxSize and IncorrectFormat (1000 to 1002) fall inside it, while
	/// APIErrorGeneral (1100) and DataSourcePermissionDenied (1110) lie above it. A check against
	/// the two bounds therefore sorts 1001 as a schema error and 1100 as not.
	/// </summary>
	public static class APIErrorCode
	{
		public const int APIErrorGeneral = 1100;
		/// <summary>
		/// BlockBegin has the same value as APISchemaErrorUnknown, 1000, so a new schema code needs
		/// a number from 1003 to 1099 to stay inside the block without colliding.
		/// </summary>
		public const int APISchemaErrorBlockBegin = 1000;
		public const int APISchemaErrorBlockEnd = 1099;

		public const int APISchemaErrorUnknown = 1000;
		public const int APISchemaErrorExceedsMaxSize = 1001;
		public const int APISchemaErrorIncorrectFormat = 1002;

		public const int DataSourcePermissionDenied = 1110;
	}

	public enum DataInputSource
	{
		Default = 0,
		Manual = 1
	}

	/// <summary>
	/// Read and Write are separate bits, so Read | Write is 3. A test such as (access &amp; Write)
	/// != 0 finds write access whether or not Read is also set.
	/// </summary>
	[Flags]
	public enum DataSourceAccessType
	{
		Read = 0x0001,
		Write = 0x0002
	}

	/// <summary>
	/// Every member except Default has its own bit (1, 2, 4, 8, 16), so modes combine with OR:
	/// IncludeDomainPartitions | IncludeSubPartitions is 6. Default is 0, which is also what an
	/// unset field holds.
	/// </summary>
	[Flags]
	public enum DataSourceChildPartitionMode
	{
		Default = 0x00,
		None = 0x0001,
		IncludeDomainPartitions = 0x0002,
		IncludeSubPartitions = 0x0004,
		IncludeAppPartitions = 0x0008,
		All = 0x0010
	}

	/// <summary>
	/// Values are implicit and start at 0, so inserting a member before DataSourceReport renumbers
	/// it.
	/// </summary>
	public enum DataSourceCommand
	{
		LoadDefaults,
		UpdateMonitors,
		DataSourceReport,
	}

	/// <summary>
	/// IsDirty is 0, so an unset save mode holds IsDirty rather than Always.
	/// </summary>
	public enum DataSourceSaveMode
	{
		IsDirty = 0,
		Always = 1
	}

	public enum DataSourceSelectMode
	{
		Data = 0,
		Count = 1
	}

	/// <summary>
	/// ChildPartitionMode has the same string value here as in DataSourceXml and
	/// DataSourceCriteriaXml, so the three compare equal by value.
	/// </summary>
	public static class DataSourceSystemParameter
	{
		public const string CommunityKey = "CommunityKey";
		public const string Id = "Id";
		public const string PartitionId = "PartitionId";
		public const string ChildPartitionMode = "ChildPartitionMode";
		public const string Wildcard = "*";

	}

	public static class DataSourceXml
	{
		public const string Ref = "Ref";
		public const string Access = "Access";
		public const string After = "After";
		public const string Alias = "Alias";
		public const string And = "And";
		public const string Ascending = "Ascending";
		public const string Attribute = "Attribute";
		public const string Before = "Before";
		public const string BeginDateTime = "BeginDateTime";
		public const string Between = "Between";
		public const string ChildPartitionMode = "ChildPartitionMode";
		public const string Contains = "Contains";
		public const string CopyMode = "CopyMode";
		public const string DataSource = "DataSource";
		public const string DataSources = "DataSources";
		public const string LoadDefaultsWithContext = "LoadDefaultsWithContext";
		public const string ReportableDataSource = "ReportableDataSource";
		public const string ReportableDataSources = "ReportableDataSources";
		public const string DatabaseAccount = "DatabaseAccount";
		public const string DatabaseType = "DatabaseType";
		public const string DataFunction = "DataFunction";
		public const string DataFunctionParameters = "DataFunctionParameters";
		public const string DataType = "DataType";
		public const string Default = "Default";
		public const string DefaultMode = "DefaultMode";
		public const string Deleted = "Deleted";
		public const string Descending = "Descending";
		public const string DoesNotContain = "DoesNotContain";
		public const string DoesNotEqual = "DoesNotEqual";
		public const string EndDateTime = "EndDateTime";
		public const string Entity = "Entity";
		public const string EntityDef = "EntityDef";
		public const string EntityDefDependencies = "EntityDefDependencies";
		public const string EntityFilter = "EntityFilter";
		public const string From = "From";
		public const string Get = "Get";
		public const string GetResults = "GetResults";
		public const string HostScript = "HostScript";
		public const string In = "In";
		public const string IncludeColumnDefs = "IncludeColumnDefs";
		public const string IncludeEntityDefs = "IncludeEntityDefs";
		public const string IncludeLookups = "IncludeLookups";
		public const string IsEmpty = "IsEmpty";
		public const string IsNotEmpty = "IsNotEmpty";
		/// <summary>
		/// Because this constant is named Equals, DataSourceXml.Equals resolves to the string
		/// "Equals" and hides the inherited static object.Equals(a, b) on this class.
		/// </summary>
		public const string Equals = "Equals";
		public const string IsGreaterThan = "IsGreaterThan";
		public const string IsLessThan = "IsLessThan";
		public const string KeyOnly = "KeyOnly";
		public const string ListMode = "ListMode";
		public const string LineageEntityDef = "LineageEntityDef";
		public const string LinkedEntityDef = "LinkedEntityDef";
		public const string LookupList = "LookupList";
		public const string Name = "Name";
		public const string Direction = "Direction";
		public const string NotificationEntityDefs = "NotificationEntityDefs";
		public const string On = "On";
		public const string Or = "Or";
		public const string Order = "Order";
		public const string Page = "Page";
		public const string PageSize = "PageSize";
		public const string Parameter = "Parameter";
		/// <summary>
		/// ParameterName has the same value as Name. The two can't both be case labels in one
		/// switch, and an incoming "Name" can't tell which one was meant.
		/// </summary>
		public const string ParameterName = "Name";
		public const string Query = "Query";
		public const string Parameters ="Parameters";
		public const string PartitionScope = "PartitionScope";
		public const string SaveMode = "SaveMode";
		public const string PlatformScript = "PlatformScript";
		public const string Select = "Select";
		public const string SelectMode = "SelectMode";
		public const string StartsWith = "StartsWith";
		public const string Type = "Type";
		public const string Where = "Where";

		public const string Permission = "Permission";
		public const string Description = "Description";
		public const string Label = "Label";
		public const string Version = "Version";
		public const string Source = "Source";
		public const string SourceField = "SourceField";
		public const string SourcePath = "SourcePath";
		public const string MaxLevel = "MaxLevel";
		public const string WorkflowContextMode = "WorkflowContextMode";

		public const string MatchFrom = "Match.From";
		public const string MatchTo = "Match.To";
		public const string MatchEntityDef = "Match.EntityDef";
		public const string MatchPartition = "Match.Partition";
	}

	/// <summary>
	/// Stored as a byte. Default (0) is what an unset field holds, and it is distinct from
	/// Unmodified (1).
	/// </summary>
	public enum DataState : byte
	{
		Default = 0,
		Unmodified = 1,
		Modified = 2
	}

	public enum DefaultModeType
	{
		Default = 0,
		None = 1,
		Include = 2
	}

	[Flags]
	public enum FromSourceType
	{
		Entity = 0x00,
		DataSource = 0x01,
		LookupList = 0x02,
		Feature = 0x03,
		Script = 0x04,
		None = 0x05,
		NavigationList = 0x06
	}

	public interface IRecordKey
	{
		Guid CommunityId { get; set; }
		long Id { get; set; }
		long Instance { get; set; }
		long InstanceId { get; set; }
	}

	public enum IncludeMode
	{
		Default = 0,
		Always = 1
	}

	/// <summary>
	/// Stored as a byte. Domain is 0, so an unset scope reads as Domain. None is 16, which leaves 5
	/// to 15 with no name, so None is not one more than Project (4).
	/// </summary>
	public enum PartitionScope : byte
	{
		Domain = 0,
		DomainPartition = 1,
		SubPartition = 2,
		App = 3,
		Project = 4,
		None = 16,
	}

	/// <summary>
	/// Each option is its own bit, so options combine with OR: ClearKey | NewClientId is 0x09.
	/// Default (0) means no option is set.
	/// </summary>
	[Flags]
	public enum SelectCopyMode
	{
		Default = 0x00,
		ClearKey = 0x01,
		ClearPartitionId = 0x02,
		ClearClientId = 0x04,
		NewClientId = 0x08
	}

	public enum SelectType
	{
		Default = 0,
		Path = 1,
		Script = 2,
		DataFunction = 3
	}

	/// <summary>
	/// Each value is an app name, a dot, then a data source name. AppListData, for example, splits
	/// into alnevan_Core and alnevan_AppListData.
	/// </summary>
	public static class SystemDataSourceName
	{
		public const string AdminAppListData = "alnevan_AdminApp.alnevan_AdminAppListData";
		public const string CompanyListData = "alnevan_CompanyManager.alnevan_CompanyListData";
		public const string DomainUserData = "alnevan_UserManagement.alnevan_DomainUserData";
		public const string DomainSettingsData = "alnevan_DomainSettings.alnevan_DomainSettingsData";
		public const string DomainTimeZoneSettingsData = "alnevan_DomainTimeZone.alnevan_DomainTimeZoneSettingsData";
		public const string AppListData = "alnevan_Core.alnevan_AppListData";
		public const string LookupListValueData = "alnevan_Core.alnevan_LookupListValueData";
		public const string MarketplaceListData = "alnevan_AdminMarketplace.alnevan_MarketplaceListData";
		public const string OpenItemsDataSourceName = "alnevan_MyWorkspace.alnevan_OpenItemsData";
		/// <summary>
		/// Some data source names drop the "alnevan_" prefix after the dot, so they must be kept
		/// exactly as written.
		/// </summary>
		public const string GroupListData = "alnevan_GroupManagement.GroupListData";
		public const string PersonalProfileData = "alnevan_AccountSettings.alnevan_PersonalProfileData";
		public const string ProfileData = "alnevan_AccountSettings.alnevan_ProfileData";
		public const string WorkflowTaskData = "alnevan_Workflow.WorkflowTaskItemData";
		public const string FileListData = "alnevan_FileManager.FileListData";
		public const string ReferenceTypeData = "alnevan_Reference.ReferenceTypeLookup";
		public const string SegmentConfigurationData = "alnevan_WorkBreakdown.SegmentConfigurationData";
		public const string CostItemConfigurationData = "alnevan_Cost.ConfigurationData";
		public const string CalculationTemplateConfigurationData = "alnevan_Cost.CalculationTemplateConfigurationData";
	}
}
