/*
 * Report item name strings as constants; every value matches its identifier, so Guid is "Guid".
 */
namespace alnevan.galnelio.report.loader
{
	public static class ReportItemXml
	{
		public const string ReportItem = "ReportItem";
		public const string ReportItems = "ReportItems";
		public const string Guid = "Guid";
		public const string PageCount = "PageCount";
		public const string Title = "Title";
	}
}
