using System.Collections.Generic;

namespace alnevan.galnelio.app
{
    public class GetDomainAppsInfoResult
    {
        /// <summary>
        /// Gets or sets the applications that were found within the domain.
        /// </summary>
        public List<AppInfo> Apps { get; set; }

        /// <summary>
        /// Gets or sets the application groups that were found within the domain.
        /// </summary>
        public List<AppGroupInfo> AppGroups { get; set; }

        /// <summary>
        /// Both lists start empty, so a result with no findings has zero items rather than null
        /// lists.
        /// </summary>
        public GetDomainAppsInfoResult()
        {
            Apps = new List<AppInfo>();
            AppGroups = new List<AppGroupInfo>();
        }
    }
}
