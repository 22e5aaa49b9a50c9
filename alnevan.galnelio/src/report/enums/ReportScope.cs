/*
 * Report scope values; DomainAndPartititon is 0 and default, PartitionOnly 1.
 */
namespace alnevan.galnelio.report.enums
{
	public enum ReportScope
	{
		DomainAndPartititon,
		PartitionOnly
	}
}
