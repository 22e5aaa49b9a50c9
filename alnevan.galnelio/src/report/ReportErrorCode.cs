/*
 * Report error codes as int constants, grouped by hundreds: 9000s general and rendering, 9100
 * data, 9200 partition.
 */
namespace alnevan.galnelio.report
{
    public static class ReportErrorCode
    {
        public const int ReportErrorGeneral = 9000;
        public const int ReportRenderingError = 9001;
        public const int InvalidData = 9100;
        public const int InvalidPartition = 9200;
    }
}
