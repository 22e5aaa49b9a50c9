/*
 * Default is zero and None is 2, so an unset value reads Default, not None.
 */
namespace alnevan.galnelio.configuration
{
    public enum ListVisibilityType
    {
        Default,
        Visible,
        None
    }
}
