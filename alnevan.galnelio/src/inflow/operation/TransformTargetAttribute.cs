using alnevan.galnelio.entity;
using alnevan.galnelio.script;

namespace alnevan.galnelio.inflow.operation
{
    /// <summary>
    ///     Each <see cref="TransformOperation"/> can then have target attributes. This enables the source attribute to be inflowed to a new attribute name, or a new attribute can be created and the value copied from the source attribute.
    /// </summary>
    public class TransformTargetAttribute
    {
        #region > Class Properties <
        /// <summary>
        /// Backing fields; PlatformScript is the only reference that gets copied deeply.
        /// </summary>
        string _name;
        string _sourceAttribute;
        EntityAttributeDataType _dataType;
        string _entityDefAttributeLabel;
        string _entityDefAttributeDescription;
        TargetAttributeResolvementType _resolvementType;
        string _dataSource;
        string _dataSourceParameter;
        ScriptSettings _platformScript;
        string _source;
        string _notes;
        string _workingSet;
        /// <summary>
        ///     The name of the target attribute.
        /// </summary>
        public string Name { get { return this._name; } set { this._name = value; } }
        /// <summary>
        ///     For simple attribute copies, use this attribute to identify the source attribute.
        /// </summary>
        public string SourceAttribute { get { return this._sourceAttribute; } set { this._sourceAttribute = value; } }
        /// <summary>
        ///     The data type of the target attribute.
        /// </summary>
        public EntityAttributeDataType DataType { get { return this._dataType; } set { this._dataType = value; } }
        /// <summary>
        ///     Optional, allows an inflow to augment the label of the entity def.
        /// </summary>
        public string EntityDefAttributeLabel { get { return this._entityDefAttributeLabel; } set { this._entityDefAttributeLabel = value; } }
        /// <summary>
        ///     Optional, allows an inflow to augment the description of the entity def.
        /// </summary>
        public string EntityDefAttributeDescription { get { return this._entityDefAttributeDescription; } set { this._entityDefAttributeDescription = value; } }
        /// <summary>
        ///     Indicate the type of resolution that will called to populate the attribute for inflow. This defaults to direct attribute copy, but can be used to resolve the data to a different table/ key.
        /// </summary>
        public TargetAttributeResolvementType ResolvementType { get { return this._resolvementType; } set { this._resolvementType = value; } }
        /// <summary>
        ///     If the target attribute is to be resolved by a udf, set this property to the name of the udf to call.
        /// </summary>
        public string DataSource { get { return this._dataSource; } set { this._dataSource = value; } }
        /// <summary>
        ///     Identifies the parameters (usually the id) to be passed to the udf indicated by <see cref="DataSource"/>.
        /// </summary>
        public string DataSourceParameter { get { return this._dataSourceParameter; } set { this._dataSourceParameter = value; } }
        /// <summary>
        ///     Identifies the udf (using <see cref="ScriptSettings"/> to be passed to the udf indicated by <see cref="DataSource"/>.
        /// </summary>
        public ScriptSettings PlatformScript { get { return this._platformScript; } set { this._platformScript = value; } }
        /// <summary>
        ///     The source table for the data inflowed/resolved for this target attribute.
        /// </summary>
        public string Source { get { return this._source; } set { this._source = value; } }
        /// <summary>
        ///     Explanatory notes about this target attribute.
        /// </summary>
        public string Notes { get { return this._notes; } set { this._notes = value; } }
        /// <summary>
        ///     This inflow defintion places entities loaded and used in inflow calculations into working sets. Use this property to indicate in which working sets the target attribute participates. An attribute must participate in a working set for an operation to use the result to operate on. If an entity has attributes in multiple working sets, the working set for each attribute is considered separately (one attribute might operation on working set A, while another attribute on the same entity might operate on working set B.
        /// </summary>
        public string WorkingSet { get { return this._workingSet; } set { this._workingSet = value; } }
        /// <summary>
        /// Every field stays null or at its default until set, so ResolvementType has its enum
        /// default.
        /// </summary>
        public TransformTargetAttribute() { }
        /// <summary>
        ///     This copy constructor is used internally by Alnevan framework code. There is usually no reason for a customization to use this constructor.
        /// </summary>
        public TransformTargetAttribute(TransformTargetAttribute transformTargetAttribute)
        {
            // Strings and enums are copied as values.
            this.Name = transformTargetAttribute.Name;
            this.DataType = transformTargetAttribute.DataType;
            this.SourceAttribute = transformTargetAttribute.SourceAttribute;
            this.EntityDefAttributeLabel = transformTargetAttribute.EntityDefAttributeLabel;
            this.EntityDefAttributeDescription = transformTargetAttribute.EntityDefAttributeDescription;
            this.ResolvementType = transformTargetAttribute.ResolvementType;
            this.DataSource = transformTargetAttribute.DataSource;
            this.DataSourceParameter = transformTargetAttribute.DataSourceParameter;
            this.Source = transformTargetAttribute.Source;
            this.Notes = transformTargetAttribute.Notes;
            this.WorkingSet = transformTargetAttribute.WorkingSet;
            // The script settings are copied only when present, so the copy never shares a
            // ScriptSettings object with the original; otherwise it stays null.
            if (transformTargetAttribute.PlatformScript != null)
                this.PlatformScript = new ScriptSettings(transformTargetAttribute.PlatformScript);
        }
        #endregion
    }
}
