/*
 * Lists two orientations. Zero is Horizontal, so an unset field reads as Horizontal.
 */
namespace alnevan.galnelio.ui
{
    public enum Orientation
    {
        Horizontal,
        Vertical
    }
}
