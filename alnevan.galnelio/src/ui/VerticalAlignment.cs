/*
 * Lists vertical alignment choices. Default is zero, so an unset field reads as Default.
 */
namespace alnevan.galnelio.ui
{
    public enum VerticalAlignment
    {
        Default,
        Top,
        Bottom,
        Center,
        Stretch
    }
}
