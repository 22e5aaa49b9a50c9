/*
 * Holds the name strings for app service entries; AppServices has the same text as
 * AppXml.AppServices.
 */
namespace alnevan.galnelio.appservice.loader {
    public static class AppServiceXml {
        public const string AppServices = "AppServices";
        public const string AppService = "AppService";
        public const string Key = "Key";
        public const string AppName = "AppName";
        public const string Label = "Label";
        public const string Description = "Description";
    }
}
