/*
 * Two exchange list kinds: Default is 0 and ClosedHostedList is 1.
 */
namespace alnevan.galnelio.appList
{
    public enum ExchangeListType
    {
        Default,
        ClosedHostedList,
    }
}
