/*
 * Auto-sort kinds with implicit values None 0, TagBox 1 and Log 2.
 */
namespace alnevan.galnelio.hub.query
{
    public enum AutoSortType
    {
        None,
        TagBox,
        Log
    }
}
