// Stands in for the installer/updater library squirrel.windows (not served by any package feed here):
// only the members the launcher calls.
using System;
using System.Linq;

namespace Squirrel
{
    /// <summary>
    /// The installer starts the program with "--squirrel-install &lt;version&gt;", the updater with
    /// "--squirrel-updated &lt;version&gt;" and the uninstaller with "--squirrel-uninstall &lt;version&gt;".
    /// HandleEvents runs the matching hook and then ends the process; on any other command line it
    /// returns and the program starts as usual.
    /// </summary>
    public static class SquirrelAwareApp
    {
        public static void HandleEvents(
            Action<Version> onInitialInstall = null,
            Action<Version> onAppUpdate = null,
            Action<Version> onAppUninstall = null)
        {
            var args = System.Environment.GetCommandLineArgs().Skip(1).ToArray();
            if (args.Length < 2)
                return;

            Version version;
            if (!Version.TryParse(args[1], out version))
                return;

            Action<Version> hook;
            switch (args[0].ToLowerInvariant())
            {
                case "--squirrel-install":
                    hook = onInitialInstall;
                    break;
                case "--squirrel-updated":
                    hook = onAppUpdate;
                    break;
                case "--squirrel-uninstall":
                    hook = onAppUninstall;
                    break;
                default:
                    return;
            }

            if (hook != null)
                hook(version);
            System.Environment.Exit(0);
        }
    }
}
