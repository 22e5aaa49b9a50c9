/*
 * A three-state flag. Default is 0, so an unset value is neither True nor False.
 */
namespace alnevan.galnelio.common
{ 
    public enum BooleanType {
        Default,
        True,
        False,
    };
}
