using alnevan.galnelio.common;

namespace alnevan.galnelio.command
{
    /// <summary>
    /// Builds command names as the service knows them: "Feature.Command".
    /// </summary>
    public static class CommandHelper
    {
        public static string GetCommandName(PlatformFeature platformFeature, System.Enum featureCommand)
        {
            return string.Format("{0}.{1}", platformFeature, featureCommand);
        }
    }
}
