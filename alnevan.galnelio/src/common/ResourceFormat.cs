/*
 * Ten resource formats numbered 0 to 9 in order, so unset values read Default.
 */
namespace alnevan.galnelio.common
{
    public enum ResourceFormat
    {
        Default,
        SmallThumbnail,
        MediumThumbnail,
        LargeThumbnail,
        Pdf,
        Xod,
        Xps,
        Xls,
        Csv,
        Xlsx
    }
}
