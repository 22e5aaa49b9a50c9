/*
 * Report availability levels: Everyone 0 and default, Group 1, Me 2.
 */
namespace alnevan.galnelio.report.enums
{
    public enum ReportAvailability
    {
        Everyone,
        Group,
        Me
    }
}
