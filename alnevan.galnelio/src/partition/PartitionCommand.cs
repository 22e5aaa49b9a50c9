/*
 * Partition commands with implicit values 0 to 10; adding a member anywhere but the end renumbers
 * every member after it.
 */
namespace alnevan.galnelio.partition
{
    public enum PartitionCommand
    {
        GetRecentItems,
        GetInfo,
        GetItem,
        GetItems,
        GetMenu,
        MoveItem,
        GetFavorites,
        SaveRecentItems,
        SaveLastPartitionForAccount,
        GetStartupPartitionForAccount,
        SaveMobileLastPartitionForAccount
    }
}
