/*
 * Holds the string names used when reading and writing data source criteria, auto-number select
 * settings, search result criteria and select templates. Each static class groups the names for
 * one kind of element. Many come in singular and plural pairs, such as Criteria and Criterias, for
 * an item and its list. Changing a value changes the name that code relying on the constant reads
 * and writes.
 */
using System;

using alnevan.galnelio.entity;
using alnevan.galnelio.option;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.data.loader
{
	/// <summary>
	/// Parameter, Parameters, Deleted, Page, PageSize and the three Include names repeat strings
	/// defined in DataSourceXml, so the two classes agree on those names by value.
	/// </summary>
	public static class DataSourceCriteriaXml
	{
		public const string Criteria = "Criteria";
		public const string Criterias = "Criterias";
		public const string Parameter = "Parameter";
		public const string Parameters = "Parameters";
		public const string DataField = "DataField";
		public const string DataFields = "DataFields";
		public const string Deleted = "Deleted";
		public const string Page = "Page";
		public const string PageSize = "PageSize";
		public const string IncludeColumnDefs = "IncludeColumnDefs";
		public const string IncludeEntityDefs = "IncludeEntityDefs";
		public const string IncludeLookups = "IncludeLookups";
		public const string PartitionId = "PartitionId";
		public const string PartitionName = "PartitionName";
		public const string SelectMode = "SelectMode";
		public const string ChildPartitionMode = "ChildPartitionMode";
		public const string AllowSelectTrimming = "AllowSelectTrimming";
		public const string IgnorePaging = "IgnorePaging";
		public const string RowOffset = "RowOffset";
		public const string ParameterEntitySet = "ParameterEntitySet";
		public const string TaskShadowKeys = "TaskShadowKeys";
		public const string TaskShadowKey = "TaskShadowKey";
	}

	public static class DataSourceSelectAutoNumberXml
	{
		public const string DataSourceSelectAutoNumber = "DataSourceSelectAutoNumber";
		public const string DataSourceSelectAutoNumbers = "DataSourceSelectAutoNumbers";
		public const string DataSourceName = "DataSourceName";
		public const string AutoNumber = "AutoNumber";
		public const string FullSelectPath = "FullSelectPath";
		public const string DependencySelectPaths = "DependencySelectPaths";
		public const string DependencySelectPath = "DependencySelectPath";
	}

	public static class SearchResultCriteriaXml
	{
		public const string SearchResultCriteria = "SearchResultCriteria";
		public const string SearchResultCriterias = "SearchResultCriterias";
		public const string SearchText = "SearchText";
		public const string IncludeHighlights = "IncludeHighlights";
	}

	/// <summary>
	/// Name and Ref carry the same strings as DataSourceXml.Name and DataSourceXml.Ref.
	/// </summary>
	public static class SelectTemplateXml
	{
		public const string SelectTemplate = "SelectTemplate";
		public const string SelectTemplates = "SelectTemplates";
		public const string Name = "Name";
		public const string Ref = "Ref";
		public const string Attribute = "Attribute";
		public const string NameQualifier = "NameQualifier";
		public const string AliasQualifier = "AliasQualifier";
	}
}
