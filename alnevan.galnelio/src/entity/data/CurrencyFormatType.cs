/*
 * Two currency formats stored in one byte, where zero means Default.
 */
namespace alnevan.galnelio.entity.data
{
    public enum CurrencyFormatType : byte
    {
        Default,
        Off
    }
}
