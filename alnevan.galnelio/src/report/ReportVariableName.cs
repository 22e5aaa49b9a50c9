/*
 * Report variable names as string constants, grouped by region into time zone, general, standard
 * header, standard footer and project names. Each value is spelled exactly like its identifier, so
 * ReportTitle holds "ReportTitle".
 */
namespace alnevan.galnelio.report
{
	public static class ReportVariableName
	{
		#region Time zones

		/// <summary>
		/// Time zone names form a three-by-three grid, Current, Domain and Partition, each in Long,
		/// Short and Abbreviated form, nine constants in all; ReportModifiedTimeStamp follows them
		/// in the same region.
		/// </summary>
		public const string CurrentTimeZoneLong = "CurrentTimeZoneLong";
		public const string CurrentTimeZoneShort = "CurrentTimeZoneShort";
		public const string CurrentTimeZoneAbbreviated = "CurrentTimeZoneAbbreviated";
		public const string DomainTimeZoneLong = "DomainTimeZoneLong";
		public const string DomainTimeZoneShort = "DomainTimeZoneShort";
		public const string DomainTimeZoneAbbreviated = "DomainTimeZoneAbbreviated";
		public const string PartitionTimeZoneLong = "PartitionTimeZoneLong";
		public const string PartitionTimeZoneShort = "PartitionTimeZoneShort";
		public const string PartitionTimeZoneAbbreviated = "PartitionTimeZoneAbbreviated";
		public const string ReportModifiedTimeStamp = "ReportModifiedTimeStamp";
		#endregion Time zones

		#region General 
		/// <summary>
		/// PartitionId and ReportTitle hold the same strings as the ReportXml constants of those
		/// names, so the two classes agree on those values.
		/// </summary>
		public const string PartitionLabel = "PartitionLabel";
		public const string PartitionPath = "PartitionPath";
		public const string DomainPartitionId = "DomainPartitionId";
		public const string PartitionId = "PartitionId";
		public const string ReportTitle = "ReportTitle";
		public const string CurrencyCode = "CurrencyCode";
		public const string CurrencySymbol = "CurrencySymbol";
		public const string CompanyLogo = "CompanyLogo";
		public const string ProjectLogo = "ProjectLogo";
		public const string DomainLabel = "DomainLabel";
		public const string RelativeDateRangeDays = "RelativeDateRangeDays";
		public const string UserName = "UserName";
		public const string ItemsCount = "ItemsCount";

		#endregion General

		#region Standard Header
		/// <summary>
		/// The header and footer regions hold one name each, RunInfo here and ReportDate below.
		/// </summary>
		public const string RunInfo = "RunInfo";
		#endregion Standard Header

		#region Standard Footer
		public const string ReportDate = "ReportDate";
		#endregion Standard Footer

		#region Project
		public const string ProjectNumber = "ProjectNumber";
		public const string ProjectName = "ProjectName";
		#endregion Project
	}
}
