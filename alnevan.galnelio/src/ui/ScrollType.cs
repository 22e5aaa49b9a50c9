/*
 * Lists scroll directions. Both is 3, the same number as Vertical (1) combined bitwise with
 * Horizontal (2).
 */
namespace alnevan.galnelio.ui
{
    public enum ScrollType
    {
        None,
        Vertical,
        Horizontal,
        Both
    }
}
