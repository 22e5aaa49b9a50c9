using alnevan.galnelio.entity;

namespace alnevan.galnelio.inflow
{
    /// <summary>
    ///     Attributes within an inflow are defined in a <see cref="SourceDefAttribute"/>.
    /// </summary>
    public class SourceDefAttribute
    {
        #region > Class Properties <

        /// <summary>
        /// Backing fields; IsRequired defaults to false.
        /// </summary>
        string _name;
        EntityAttributeDataType _dataType;
        bool _isRequired;
        /// <summary>
        ///     The name of the source.
        /// </summary>
        public string Name { get { return this._name; } set { this._name = value; } }
        /// <summary>
        ///     The data type of the attribute.
        /// </summary>
        public EntityAttributeDataType DataType { get { return this._dataType; } set { this._dataType = value; } }
        /// <summary>
        ///     Set this property to indicate required attributes.
        /// </summary>
        public bool IsRequired { get { return this._isRequired; } set { this._isRequired = value; } }
        /// <summary>
        /// Leaves every field at its default: null name, default data type, not required.
        /// </summary>
        public SourceDefAttribute() { }
        /// <summary>
        ///     This copy constructor is used internally by Alnevan framework code. There is usually no reason for a customization to use this constructor.
        /// </summary>
        public SourceDefAttribute(SourceDefAttribute sourceDefAttribute) { Name = sourceDefAttribute.Name; DataType = sourceDefAttribute.DataType; IsRequired = sourceDefAttribute.IsRequired; }
        #endregion
    }
}
