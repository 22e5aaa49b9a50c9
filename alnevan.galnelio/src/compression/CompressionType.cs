/*
 * Unknown is zero, so an unset value reads Unknown, not None.
 */
namespace alnevan.galnelio.compression
{
    public enum CompressionType
    {
        Unknown,
        None,
        GZip
    }
}
