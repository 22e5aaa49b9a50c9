using alnevan.galnelio.inflow.operation;

namespace alnevan.galnelio.inflow.operation
{
    /// <summary>
    ///     Inflow operations represent the operations that should be atomically performed groups of code on related parts of the data in an inflow. This <see cref="SaveOperation"/> operation enables a checkpoint in an inflow to save the data. If the inflow is configured to use distributed transaction, the <see cref="SaveOperation"/> has no effect.
    /// </summary>
    public class SaveOperation : Operation
    {
        #region > Class Properties <
        /// <summary>
        /// Adds no fields; only the base operation fields apply.
        /// </summary>
        public SaveOperation() { }
        /// <summary>
        ///     This copy constructor is used internally by Alnevan framework code. There is usually no reason for a customization to use this constructor.
        /// </summary>
        public SaveOperation(SaveOperation saveOperation)
            : base(saveOperation)
        {

        }
        /// <summary>
        /// Overrides Copy so a save stays a save when an InflowDef is copied.
        /// </summary>
        public override Operation Copy() { return new SaveOperation(this); }
        #endregion
    }
}
