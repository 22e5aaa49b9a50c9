/*
 * Report calculation kinds; None is 0, Average is 4.
 */
namespace alnevan.galnelio.report.enums
{
	public enum CalculationTypeEnum
	{
        None,
        Sum,
        Count,
        CountDistinct,
        Average
	}
}
