/*
 * Names the app list commands. It lives in namespace applist, which differs by case from the
 * appList namespace used for AppListType.
 */
namespace alnevan.galnelio.applist {
    public enum AppListCommand {
        CreateAppList,
        ResolveAppList,
        SaveLists,
        GetAppListsForApp,
    }
}
