using alnevan.galnelio.inflow.operation;

namespace alnevan.galnelio.inflow.operation
{
    /// <summary>
    ///     Inflow operations represent the operations that should be atomically performed groups of code on related parts of the data in an inflow.
    /// </summary>
    public class DeleteOperation : Operation
    {
        #region > Class Properties <
        /// <summary>
        /// Adds no fields; only the base operation fields apply.
        /// </summary>
        public DeleteOperation() { }
        /// <summary>
        ///     This copy constructor is used internally by Alnevan framework code. There is usually no reason for a customization to use this constructor.
        /// </summary>
        public DeleteOperation(DeleteOperation deleteOperation)
            : base(deleteOperation)
        {

        }
        /// <summary>
        /// Overrides Copy so a delete stays a delete when an InflowDef is copied.
        /// </summary>
        public override Operation Copy() { return new DeleteOperation(this); }
        #endregion
    }
}
