/*
 * Sort directions; Default is 0, which is distinct from both Ascending 1 and Descending 2.
 */
namespace alnevan.galnelio.hub.query.sort
{
    public enum SortDirection
    {
        Default = 0,
        Ascending = 1,
        Descending = 2
    }
}
