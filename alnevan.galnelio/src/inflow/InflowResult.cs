using System.Collections.Generic;

namespace alnevan.galnelio.inflow
{
    /// <summary>
    ///     When an inflow completes, one or more result objects are returned to indicate the results of the inflow.
    /// </summary>
    public class InflowResult
    {
        #region > Class Methods <
        /// <summary>
        ///     The name of the <see cref="InflowDef"/> that defines this inflow.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        ///     An inflow def can generates one or more working sets when it executes. 
        /// </summary>
        public List<WorkingSet> WorkingSets { get; set; }
        /// <summary>
        /// WorkingSets starts empty so a result with no working sets still has a list to enumerate.
        /// </summary>
        public InflowResult() { this.WorkingSets = new List<WorkingSet>(); }
        #endregion
    }
}
