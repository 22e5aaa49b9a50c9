/*
 * Kinds of app list. Default is 0, which is the value an unset field holds.
 */
namespace alnevan.galnelio.appList
{
    public enum AppListType
    {
        Default,
        Hosted,
        Exchange,
        Deleted,
    }
}
