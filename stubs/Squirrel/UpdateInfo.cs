// Stands in for the installer/updater library squirrel.windows (not served by any package feed here):
// only the members the launcher calls.
using System.Collections.Generic;

namespace Squirrel
{
    /// <summary>
    /// The result of CheckForUpdate: the installed release, the newest one offered, and the releases
    /// to download and apply to get from one to the other (empty when up to date).
    /// </summary>
    public class UpdateInfo
    {
        public ReleaseEntry CurrentlyInstalledVersion { get; private set; }
        public ReleaseEntry FutureReleaseEntry { get; private set; }
        public List<ReleaseEntry> ReleasesToApply { get; private set; }

        public UpdateInfo(ReleaseEntry currentlyInstalledVersion, ReleaseEntry futureReleaseEntry, List<ReleaseEntry> releasesToApply)
        {
            CurrentlyInstalledVersion = currentlyInstalledVersion;
            FutureReleaseEntry = futureReleaseEntry;
            ReleasesToApply = releasesToApply;
        }
    }
}
