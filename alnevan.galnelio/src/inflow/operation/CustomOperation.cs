using System.Collections.Generic;
using alnevan.galnelio.inflow.operation;

namespace alnevan.galnelio.inflow.operation
{
    /// <summary>
    ///     Inflow operations represent the operations that should be atomically performed groups of code on related parts of the data in an inflow. This <see cref="CustomOperation"/> operation allows for a customization to specify multiple target objects (not just a single entity with attributes) within a single entity. This is normally not required and is rare within product code. 
    /// </summary>
    public class CustomOperation : Operation
    {
        #region > Class Properties <
        /// <summary>
        /// Backing field for TargetAttributes, which is declared at the end of the class.
        /// </summary>
        List<TransformTargetAttribute> _targetAttributes;
        public string Name { get; set; }
        /// <summary>
        /// TargetAttributes starts empty so attributes can be added right away.
        /// </summary>
        public CustomOperation() { this.TargetAttributes = new List<TransformTargetAttribute>(); }
        /// <summary>
        ///     This copy constructor is used internally by Alnevan framework code. There is usually no reason for a customization to use this constructor.
        /// </summary>
        public CustomOperation(CustomOperation customOperation)
            : base(customOperation)
        {
            // The base constructor already copied the shared operation fields; this adds the name
            // and the target attributes.
            this.Name = customOperation.Name;
            // Each target attribute is copied, so the copy and the original never share attribute
            // objects; a null list becomes empty.
            this.TargetAttributes = new List<TransformTargetAttribute>();
            if (customOperation.TargetAttributes != null)
                foreach (var targetAttribute in customOperation.TargetAttributes)
                    this.TargetAttributes.Add(new TransformTargetAttribute(targetAttribute));
        }

        /// <summary>
        /// Overrides Copy so copying through an Operation reference keeps this type and its target
        /// attributes.
        /// </summary>
        public override Operation Copy() { return new CustomOperation(this); }
        public List<TransformTargetAttribute> TargetAttributes { get { return this._targetAttributes; } set { this._targetAttributes = value; } }
        #endregion
    }
}
