/*
 * Four app service commands; GetAllItems is 0 and is therefore the default.
 */
namespace alnevan.galnelio.appservice {
    public enum AppServiceCommand {
        GetAllItems,
        SetUser,
        RemoveUser,
        GetUsers,
    }
}
