/*
 * Sort directions; Ascending is 0 and so the default.
 */
namespace alnevan.galnelio.report.enums
{
	public enum SortOrderEnum
	{
		Ascending,
		Descending
	}
}
