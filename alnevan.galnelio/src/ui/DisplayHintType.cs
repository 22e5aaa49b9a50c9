/*
 * Names how a value is hinted for display. Default is zero, so an unset field reads as Default.
 */
namespace alnevan.galnelio.ui
{
    public enum DisplayHintType
    {
        Default,
        Label,
        Data,
    }
}
