using alnevan.galnelio.entity;

namespace alnevan.galnelio.inflow
{
    /// <summary>
    ///     When an inflow is created, the data in one or more attributes can be used to resolve data or create data. That data might not be stored within the data of the inflow. The attribute in the new entity that is inflowed will have lineage information describing where the data came from. The <see cref="LineageAttribute"/> defines that lineage information (but not the data itself).
    /// </summary>
    public class LineageAttribute
    {
        #region > Class Methods <
        /// <summary>
        /// Backing fields for the lineage type and name.
        /// </summary>
        LineageAttributeType _type;
        string _name;
        /// <summary>
        ///     Where the data came from (such as a table or udf).
        /// </summary>
        public LineageAttributeType Type { get { return this._type; } set { this._type = value; } }
        /// <summary>
        ///     The name of the udf or table.
        /// </summary>
        public string Name { get { return this._name; } set { this._name = value; } }
        /// <summary>
        /// Leaves Type at its enum default and Name null until set.
        /// </summary>
        public LineageAttribute() { }
        /// <summary>
        ///     This copy constructor is used internally by Alnevan framework code. There is usually no reason for a customization to use this constructor.
        /// </summary>
        public LineageAttribute(LineageAttribute lineageAttribute) { this.Type = lineageAttribute.Type; this.Name = lineageAttribute.Name; }
        #endregion
    }
}
