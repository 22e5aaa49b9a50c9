using System.Collections.Generic;
using alnevan.galnelio.entity;
using alnevan.galnelio.session;

namespace alnevan.galnelio.inflow
{
    /// <summary>
    ///     An inflow contains sources. Each source contains zero or more source items. Each source item represents an entity. The attributes of the source item will be inflowed for an existing or created entity. Like an outflow, an inflow is based on a definition that details the data in the inflow, and how the inflow will operate.
    /// </summary>
    public class Inflow
    {
        #region > Class Properties <
        /// <summary>
        /// Path form of the target partition, kept alongside PartitionId.
        /// </summary>
        public string PartitionPath { get; set; }
        /// <summary>
        ///     Data in an inflow can be inflowed into a specific partition. The data in the inflow does not need to reference the partition, and this property can be used instead. If the data in the inflow references a partition, then the data will be inflowed into the partition indicated in the data. In that case, the ids of the source item are based on the partition, and therefore source items where the partition is not the same as in the data in the inflow will not be resolved to existing data in the partition.
        /// </summary>
        public long PartitionId { get; set; }
        /// <summary>
        ///     Data in the inflow is based on specific data within the product.
        /// </summary>
        public long PartitionEntityId { get; set; }
        /// <summary>
        /// Chooses how the partition for this inflow is resolved.
        /// </summary>
        public ResolvePartitionType ResolvePartition { get; set; }
        /// <summary>
        ///     The name of the <see cref="InflowDef"/> that defines this inflow.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        ///     An inflow can consist of multiple sources.
        /// </summary>
        public List<Source> Sources { get; set; }
        /// <summary>
        /// Sources starts empty rather than null so callers can add to it directly.
        /// </summary>
        public Inflow() { this.Sources = new List<Source>(); }
        #endregion

        #region > Class Methods <
        /// <summary>
        /// Keeps the default object text; no inflow fields are included.
        /// </summary>
        public override string ToString() { return base.ToString(); }
        #endregion
    }

}
