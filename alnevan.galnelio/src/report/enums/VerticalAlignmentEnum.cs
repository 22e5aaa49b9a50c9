/*
 * Vertical alignment choices; Top is 0 and default, Bottom 2.
 */
namespace alnevan.galnelio.report.enums
{
	public enum VerticalAlignmentEnum
	{
		Top,
		Center,
		Bottom
	}
}
