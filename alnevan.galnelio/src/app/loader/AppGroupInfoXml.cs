/*
 * Holds the name strings for app group info entries, each spelled exactly as its constant. Being
 * const, their text is compiled into every assembly that uses them, so changing a value means
 * rebuilding those assemblies.
 */
namespace alnevan.galnelio.app.loader {
    public static class AppGroupInfoXml {
        public const string AppGroupInfos = "AppGroupInfos";
        public const string AppGroupInfo = "AppGroupInfo";
        public const string AppInfos = "AppInfos";
        public const string AppInfo = "AppInfo";
        public const string Label = "Label";
        public const string Name = "Name";
        public const string AppScope = "AppScope";
        public const string IsAppBarVisible = "IsAppBarVisible";
        public const string IsConfigurable = "IsConfigurable";
        public const string LaunchTargetIcon = "LaunchTargetIcon";
        public const string ParentAppInfo = "ParentAppInfo";
    }
}
