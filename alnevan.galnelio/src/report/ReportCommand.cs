/*
 * Report operations as an enum; None is 0, so an unset ReportCommand defaults to None.
 */
namespace alnevan.galnelio.report
{
    public enum ReportCommand
    {
        None,
        New,
        EditInDesigner,
        Get,
        GetEntityDef,
        Run,
        RunQuick,
        Save,
        GetReportParametersForReportFileItem,
        ValidateReportFile
    }
}
