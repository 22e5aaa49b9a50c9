/*
 * Holds a single target name, PlatformSelect, as a compile-time string constant.
 */
namespace alnevan.galnelio.ui.action
{
    public static class Targets
    {
        public const string PlatformSelect = "PlatformSelect";
    }
}
