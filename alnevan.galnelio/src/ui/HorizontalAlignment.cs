/*
 * Lists horizontal alignment choices. Default is zero, so an unset field reads as Default.
 */
namespace alnevan.galnelio.ui
{
    public enum HorizontalAlignment
    {
        Default,
        Left,
        Right,
        Center,
        Stretch
    }
}
