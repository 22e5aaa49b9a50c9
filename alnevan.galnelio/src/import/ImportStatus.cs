/*
 * Import progress steps numbered 0 to 3, with Initializing as the default.
 */
namespace alnevan.galnelio.import
{
    public enum ImportStatus
    {
        Initializing     = 0,
        Calculating      = 1,
        Processing       = 2,
        Done             = 3,
    }
}
