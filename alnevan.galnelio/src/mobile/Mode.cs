/*
 * Mobile modes; Default is 0 and Readonly is 1.
 */
namespace alnevan.galnelio.mobile
{
    public enum Mode
    {
        Default     = 0,
        Readonly    = 1
    }
}
