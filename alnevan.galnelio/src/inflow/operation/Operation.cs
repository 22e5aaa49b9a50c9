using alnevan.galnelio.entity;
using alnevan.galnelio.session;

namespace alnevan.galnelio.inflow.operation
{
    /// <summary>
    ///     Inflow operations represent the operations that should be atomically performed groups of code on related parts of the data in an inflow.
    /// </summary>
    public class Operation
    {
        #region > Class Properties <
        /// <summary>
        /// Backing fields for the shared settings that every operation type copies.
        /// </summary>
        string _description;
        OperationTransactionScope _transactionScope;
        string _workingSet;

        /// <summary>
        /// Leaves description and working set null and the scope at its enum default.
        /// </summary>
        public Operation() { }
        /// <summary>
        ///     This copy constructor is used internally by Alnevan framework code. There is usually no reason for a customization to use this constructor.
        /// </summary>
        public Operation(Operation operation) { this.WorkingSet = operation.WorkingSet; this.Description = operation.Description; this.TransactionScope = operation.TransactionScope; }
        /// <summary>
        ///     Add a description of the operation. This must be unique.
        /// </summary>
        public string Description { get { return this._description; } set { this._description = value; } }
        /// <summary>
        ///     Operations can govern a transaction. The <see cref="OperationTransactionScope"/> applies if the inflow is configured to use platform transactions. If the inflow is configured to use distributed transaction, all operations participate in the same in a single transaction, and the <see cref="OperationTransactionScope"/> has no effect.
        /// </summary>
        public OperationTransactionScope TransactionScope { get { return this._transactionScope; } set { this._transactionScope = value; } }
        /// <summary>
        ///     Operations perform actions on subsets of the entities loaded for an inflow. That subset of entities is called a working set. Different operations can operation on different working sets.
        /// </summary>
        public string WorkingSet { get { return this._workingSet; } set { this._workingSet = value; } }
        /// <summary>
        /// Subclasses override this to return their own type; a subclass that doesn't override it
        /// is copied as a plain Operation and loses its own fields.
        /// </summary>
        public virtual Operation Copy() { return new Operation(this); }
        #endregion

    }
}
