/*
 * Holds name constants for view collections: view, views, views list, platform hooks and platform
 * script.
 */
namespace alnevan.galnelio.ui.loader
{
    public static class ViewCollectionXml
    {
        public const string View = "View";
        public const string Views = "Views";
        public const string ViewsList = "ViewsList";
        public const string PlatformHooks = "PlatformHooks";
        public const string PlatformScript = "PlatformScript";
    }
}
