using System.Collections.Generic;
using alnevan.galnelio.inflow.operation;

namespace alnevan.galnelio.inflow
{
    /// <summary>
    ///     An <see cref="InflowDef"/> defines an inflow. An <see cref="InflowDef"/> defines source definitions, operatins to perform on those definitions and any parameters needed to perform the operations.
    /// </summary>
    public class InflowDef
    {
        #region > Class Properties <

        /// <summary>
        /// Backing fields for the properties below; the copy constructor reads them through the
        /// properties.
        /// </summary>
        string _name;
        string _description;
        InflowTransactionScope _transactionScope;
        List<SourceDef> _sourceDefs;
        List<Operation> _operations;

        /// <summary>
        ///     The name of this inflow definition.
        /// </summary>
        public string Name { get { return this._name; } set { this._name = value; } }
        /// <summary>
        ///     A description for this inflow definition.
        /// </summary>
        public string Description { get { return this._description; } set { this._description = value; } }
        /// <summary>
        ///     The <see cref="InflowTransactionScope"/> governs how the inflow will commit changes when inflowed.
        /// 
        ///     \subsubsection InflowTransactionScope.All
        /// 
        ///         Each operation will perform its actions atomically (as part of a database transaction). Operations performed by the inflow beginning with the first flow operation and continuing until the end of a branch (whether the end is reached because there are no more operations, or because the operation specified processing complete on error) will be bundled as a single distributed transaction.
        /// 
        ///     \subsubsection OperationTransactionScope.Platform
        ///
        ///         The inflow will specifically invoke a commit after specific operations. The <see cref="Operation.TransactionScope"/> govers how an individual operation participates in the unit of work of the inflow.
        /// 
        ///     \default InflowTransactionScope.All
        /// 
        /// </summary>
        public InflowTransactionScope TransactionScope { get { return this._transactionScope; } set { this._transactionScope = value; } }
        /// <summary>
        ///     An inflow definition consist of one or more source definitions.
        /// </summary>
        public List<SourceDef> SourceDefs { get { return this._sourceDefs; } set { this._sourceDefs = value; } }
        /// <summary>
        ///     An inflow definition consists of one or more operations to be performed on the source definition.
        /// </summary>
        public List<Operation> Operations { get { return this._operations; } set { this._operations = value; } }
        /// <summary>
        ///     An empty constructor to create a new definition in code (see the <see cref="InflowDef(InflowDef)"/> constructor to copy an existing definition.
        /// </summary>
        public InflowDef() { this.SourceDefs = new List<SourceDef>(); this.Operations = new List<Operation>(); }
        /// <summary>
        ///     This copy constructor is used internally by Alnevan framework code. There is usually no reason for a customization to use this constructor.
        /// </summary>
        public InflowDef(InflowDef inflowDef)
        {
            // Name, description and scope are plain values and are copied as is.
            this.Name = inflowDef.Name;
            this.Description = inflowDef.Description;
            this.TransactionScope = inflowDef.TransactionScope;
            // Fresh lists are always created, so the copy never shares a list with the original,
            // and a null list on the source becomes an empty list here.
            this.SourceDefs = new List<SourceDef>();
            if (inflowDef.SourceDefs != null)
                foreach (var sourceDef in inflowDef.SourceDefs)
                    this.SourceDefs.Add(new SourceDef(sourceDef));
            // Each operation copies itself through its virtual Copy, so a TransformOperation stays
            // a TransformOperation instead of being cut down to the base Operation.
            this.Operations = new List<Operation>();
            if (inflowDef.Operations != null)
                foreach (var operation in inflowDef.Operations)
                    this.Operations.Add(operation.Copy());

        }
        #endregion

        /// <summary>
        /// Keeps the default object text; no definition fields are included.
        /// </summary>
        public override string ToString()
        {
            return base.ToString();
        }

    }
}
