/*
 * Where a report calculation applies; None is 0 and the default.
 */
namespace alnevan.galnelio.report.enums
{
    public enum CalculationScopeEnum
    {
        None,
        ReportSummary,
        GroupFooter
    }
}
