/*
 * Collects DashboardStat entries in insertion order. Both Add overloads build each entry through
 * the DashboardStat constructor, which turns a long into its string form.
 */
using System.Collections.Generic;

using System.Runtime.Serialization;

namespace alnevan.galnelio.backend.operation
{
    [DataContract]
    public class DashboardStats
    {
        public DashboardStats()
        {
            Stats = new List<DashboardStat>();
        }

        [DataMember]
        public List<DashboardStat> Stats { get; set; }

        /// <summary>
        /// Adding the same name twice keeps both entries, because no lookup or replacement happens.
        /// </summary>
        public void Add(string name, long value)
        {
            DashboardStat dashboardStat = new DashboardStat(name, value);
            this.Stats.Add(dashboardStat);
        }

        public void Add(string name, string value)
        {
            DashboardStat dashboardStat = new DashboardStat(name, value);
            this.Stats.Add(dashboardStat);
        }
    }
}
