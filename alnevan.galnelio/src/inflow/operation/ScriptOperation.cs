using alnevan.galnelio.inflow.operation;

namespace alnevan.galnelio.inflow.operation
{
    /// <summary>
    ///     Inflow operations represent the operations that should be atomically performed groups of code on related parts of the data in an inflow. This <see cref="ScriptOperation"/> operation enables a customization to specify code. This is normally not required and is rare within product code.
    /// </summary>
    public class ScriptOperation : Operation
    {
        #region > Class Properties <
        /// <summary>
        ///     The name of the script to run.
        /// </summary>
        public string ScriptName { get; set; }
        /// <summary>
        /// ScriptName stays null until set.
        /// </summary>
        public ScriptOperation() { }
        /// <summary>
        ///     This copy constructor is used internally by Alnevan framework code. There is usually no reason for a customization to use this constructor.
        /// </summary>
        public ScriptOperation(ScriptOperation scriptOperation)
            : base(scriptOperation)
        {
            // Only the script name is added to the base fields.
            this.ScriptName = scriptOperation.ScriptName;
        }
        /// <summary>
        /// Overrides Copy so the script name carries over when an InflowDef is copied.
        /// </summary>
        public override Operation Copy() { return new ScriptOperation(this); }
        #endregion
    }
}
