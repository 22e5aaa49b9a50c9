/*
 * Cost commands, plus CostErrorCode, whose general code 8000 opens the cost block.
 */
namespace alnevan.galnelio.cost
{
    public enum CostCommand
    {
        None,
        GetWorkBreakdownDetails,
        CalculateMarkups
    }

    public static class CostErrorCode
    {
        public const int CostErrorGeneral = 8000;
    }
}
