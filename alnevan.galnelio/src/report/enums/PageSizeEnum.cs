/*
 * Report paper sizes; EightAndHalfByEleven is 0, A5 is 4.
 */
namespace alnevan.galnelio.report.enums
{
	public enum PageSizeEnum
	{
		EightAndHalfByEleven,
		Legal,
		ElevenBySeventeen,
		A4,
		A5
	}
}
