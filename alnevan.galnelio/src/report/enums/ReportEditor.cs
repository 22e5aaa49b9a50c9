/*
 * Report editor kinds; Default is 0, Wizard is 3.
 */
namespace alnevan.galnelio.report.enums
{
    public enum ReportEditor
    {
        Default,     
        ReportFile,
        Designer,
        Wizard
    }
}
