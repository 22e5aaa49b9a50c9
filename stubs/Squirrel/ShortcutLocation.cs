// Stands in for the installer/updater library squirrel.windows (not served by any package feed here):
// only the members the launcher calls.
using System;

namespace Squirrel
{
    /// <summary>
    /// Where CreateShortcutsForExecutable puts a shortcut; values can be combined.
    /// </summary>
    [Flags]
    public enum ShortcutLocation
    {
        StartMenu = 1 << 0,
        Desktop = 1 << 1,
    }
}
