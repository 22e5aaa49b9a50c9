/*
 * Lists three kinds of value change, and Added is the zero default.
 */
namespace alnevan.galnelio.entity
{
    public enum ValueChangeType
    {
        Added,
        Removed,
        Cleared
    };
}
