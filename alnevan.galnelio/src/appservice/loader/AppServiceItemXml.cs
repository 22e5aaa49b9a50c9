/*
 * Holds the name strings for app service items; AppService has the same text as
 * AppServiceXml.AppService.
 */
namespace alnevan.galnelio.appservice.loader {
    public static class AppServiceItemXml {
        public const string AppService = "AppService";
        public const string AppServiceItem = "AppServiceItem";
        public const string AppServiceItems = "AppServiceItems";
        public const string AuthenticationUser = "AuthenticationUser";
        public const string AuthenticationToken = "AuthenticationToken";
    }
}
