/*
 * Holds five name strings for app groups; Label, AppScope and IsConfigurable have the same text as
 * the AppGroupInfoXml constants of those names.
 */
namespace alnevan.galnelio.app.loader {
    public static class AppGroupXml {
        public const string Apps = "Apps";
        public const string AppScope = "AppScope";
        public const string SubAppDisplay = "SubAppDisplay";
        public const string Label = "Label";
        public const string IsConfigurable = "IsConfigurable";
    }
}
