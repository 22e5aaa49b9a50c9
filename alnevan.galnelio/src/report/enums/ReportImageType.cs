/*
 * Report image kinds: DataSource is 0 and default, Static 1.
 */
namespace alnevan.galnelio.report.enums
{
    public enum ReportImageType
    {
        DataSource,
        Static
    }
}
