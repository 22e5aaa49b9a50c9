/*
 * Holds the name strings for open app entries, Token, AppName and PartitionId among them, each
 * equal to its constant's name.
 */
namespace alnevan.galnelio.app.loader {
    public static class OpenAppXml {
        public const string OpenApp = "OpenApp";
        public const string OpenApps = "OpenApps";
        public const string Token = "Token";
        public const string AppName = "AppName";
        public const string PartitionId = "PartitionId";
    }
}
