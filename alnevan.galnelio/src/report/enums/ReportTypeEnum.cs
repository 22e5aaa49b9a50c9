/*
 * Separates Report, 0 and the default, from View, 1.
 */
namespace alnevan.galnelio.report.enums
{
	public enum ReportTypeEnum
	{
		Report,
		View
	}
}
