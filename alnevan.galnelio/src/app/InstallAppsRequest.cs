/*
 * Carries the apps to install, a partition id and a version-check flag; Apps starts empty, never
 * null.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.app
{
    public class InstallAppsRequest
	{
        public List<App> Apps { get; set; }
		public long PartitionId { get; set; }
        public bool SkipVersionChecks { get; set; }

        public InstallAppsRequest()
        {
            Apps = new List<App>();
        }
	}
}
