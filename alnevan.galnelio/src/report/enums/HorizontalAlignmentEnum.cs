/*
 * Horizontal alignment choices; Left is 0 and so the default.
 */
namespace alnevan.galnelio.report.enums
{
	public enum HorizontalAlignmentEnum
	{
		Left,
		Center,
		Right
	}
}
