/*
 * Carries the options of an app information query: eleven boolean switches, a Name and a
 * PartitionId.
 */
using System;
using System.ServiceModel;
using System.Security.Cryptography;

namespace alnevan.galnelio.app
{
    public class AppInfoRequest
    {
        public Boolean IncludeConfiguration { get; set; }
        public bool InstalledOnly { get; set; }
        public bool IncludeAllHostTypes { get; set; }
        public bool IncludeStoreVersion { get; set; }
        public bool IncludeEntityDefs { get; set; }
        public bool IncludeStatistic { get; set; }
        public bool IncludeUi { get; set; }
        public bool IncludeAppEntities { get; set; }
        public bool IncludeConfigEntities { get; set; }
        public bool IncludeCostConfiguration { get; set; }
        public bool IncludeDefaultView { get; set; }
        public String Name { get; set; }
        public Int64 PartitionId { get; set; }
        /// <summary>
        /// Sets nothing, so every switch starts false, Name null and PartitionId zero.
        /// </summary>
        public AppInfoRequest()
        {
        }
    }
}
