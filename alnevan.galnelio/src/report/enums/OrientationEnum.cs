/*
 * Page orientation choices; Portrait is 0, the default.
 */
namespace alnevan.galnelio.report.enums
{
	public enum OrientationEnum
	{
		Portrait,
		Landscape
	}
}
