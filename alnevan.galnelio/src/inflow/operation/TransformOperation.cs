using System.Collections.Generic;
using alnevan.galnelio.script;

namespace alnevan.galnelio.inflow.operation
{
    /// <summary>
    ///     Inflow operations represent the operations that should be atomically performed groups of code on related parts of the data in an inflow. This <see cref="TransformOperation"/> operation indicates that a single kind of entity will be inflowed.
    /// </summary>
    public class TransformOperation : Operation
    {
        #region > Class Properties <
        /// <summary>
        /// Backing fields for the settings below; every one of them is copied in the copy
        /// constructor.
        /// </summary>
        string _source;
        string _entityDef;
        MatchExistingBy _matchExistingBy;
        MatchExistingPolicy _matchExistingPolicy;
        string _existingSourceAttribute;
        string _existingTargetAttribute;
        bool _updateIfExisting;
        string _dataSource;
        string _dataSourceAttributeName;
        string _dataSourceParameter;
        DataSourceAttributeResolution _dataSourceAttributeResolution;
        ScriptSettings _dataSourceAttributeResolutionScript;
        List<TransformTargetAttribute> _targetAttributes;
        string _parentAttribute;
        string _childAttribute;
        string _keyAttribute;
        string _parentKeyAttribute;
        /// <summary>
        ///     The name of the source on which this operation is based.
        /// </summary>
        public string Source { get { return this._source; } set { this._source = value; } }
        /// <summary>
        ///     The name of the entitydef to inflow.
        /// </summary>
        public string EntityDef { get { return this._entityDef; } set { this._entityDef = value; } }
        /// <summary>
        ///     Use this property to indicate how entities in the inflow will be matched against entities in the database.
        /// </summary>
        public MatchExistingBy MatchExistingBy { get { return this._matchExistingBy; } set { this._matchExistingBy = value; } }
        /// <summary>
        ///     Use this property to indicate what to do if a matching entity is found.
        /// </summary>
        public MatchExistingPolicy MatchExistingPolicy { get { return this._matchExistingPolicy; } set { this._matchExistingPolicy = value; } }
        /// <summary>
        ///     If <see cref="MatchExistingBy"/> is set to <see cref="MatchExistingBy.CustomAttributes"/>, set this property to be an attribute of the entity in the inflow to be used to search for matching data.
        /// </summary>
        public string ExistingSourceAttribute { get { return this._existingSourceAttribute; } set { this._existingSourceAttribute = value; } }
        /// <summary>
        ///     If <see cref="MatchExistingBy"/> is set to <see cref="MatchExistingBy.CustomAttributes"/>, set this property to be an attribute of the existing entity to compare against <see cref="ExistingSourceAttribute"/>.
        /// </summary>
        public string ExistingTargetAttribute { get { return this._existingTargetAttribute; } set { this._existingTargetAttribute = value; } }
        /// <summary>
        ///     Set this property to <see langword="true"/> if existing data should be updated. Set to <see langword="false"/> if data should not be updated. This property only applies if inflowing data that already exists. If <see cref="MatchExistingPolicy"/> set to if no existing entity is found, the new entity is inflowed regardless of this setting.
        /// </summary>
        public bool UpdateIfExisting { get { return this._updateIfExisting; } set { this._updateIfExisting = value; } }
        /// <summary>
        ///     The name of the udf to invoke to resolve the child (entity or one of its sub objects) to an existing object.
        /// </summary>
        public string DataSource { get { return this._dataSource; } set { this._dataSource = value; } }
        /// <summary>
        ///     The parameters (usually the id) to pass to the <see cref="DataSource"/>.
        /// </summary>
        public string DataSourceAttributeName { get { return this._dataSourceAttributeName; } set { this._dataSourceAttributeName = value; } }
        /// <summary>
        ///     The parameters (usually the id) to pass to the <see cref="DataSource"/>.
        /// </summary>
        public string DataSourceParameter { get { return this._dataSourceParameter; } set { this._dataSourceParameter = value; } }
        /// <summary>
        ///     The <see cref="DataSourceAttributeResolution"/> governs how/on whether the <see cref="DataSource"/> is invoked.
        /// </summary>
        public DataSourceAttributeResolution DataSourceAttributeResolution { get { return this._dataSourceAttributeResolution; } set { this._dataSourceAttributeResolution = value; } }
        /// <summary>
        ///     If the <see cref="DataSourceAttributeResolution"/> to set for this operation is <see cref="DataSourceAttributeResolution.Script"/>, then set this property to control that behavior of the operation.
        /// </summary>
        public ScriptSettings DataSourceAttributeResolutionScript { get { return this._dataSourceAttributeResolutionScript; } set { this._dataSourceAttributeResolutionScript = value; } }
        /// <summary>
        ///     Each entity defined in the inflow on which this operation is based should have a <see cref="TransformTargetAttribute"/> defined for each attribute in the source data that will be inflowed.
        /// </summary>
        public List<TransformTargetAttribute> TargetAttributes { get { return this._targetAttributes; } set { this._targetAttributes = value; } }
        /// <summary>
        ///     If the entity to be created (the target of this operation) has a relationship to a parent (such as a structure) and the attribute for identifying the parent is not already inflowed, set this property to indicate the name of the attribute so that a new attribute can be added (and inflowed) that references the parent entity.
        /// </summary>
        public string ParentAttribute { get { return this._parentAttribute; } set { this._parentAttribute = value; } }
        /// <summary>
        ///     If the entity that will be created (by this operation) is a parent of the data in the next inflow operation, then set this child (attribute of the parent) to indicate the property. 
        /// </summary>
        public string ChildAttribute { get { return this._childAttribute; } set { this._childAttribute = value; } }
        /// <summary>
        ///     Provide a method to uniquely identify this operation to relate it to other operations.
        /// </summary>
        public string KeyAttribute { get { return this._keyAttribute; } set { this._keyAttribute = value; } }
        /// <summary>
        ///     Provide a method to uniquely identify the parent of this operation to relate it to other operations.
        /// </summary>
        public string ParentKeyAttribute { get { return this._parentKeyAttribute; } set { this._parentKeyAttribute = value; } }

        /// <summary>
        /// Only TargetAttributes gets a list; the script settings stay null until set.
        /// </summary>
        public TransformOperation()
        {
            this.TargetAttributes = new List<TransformTargetAttribute>();
        }
        /// <summary>
        ///     This copy constructor is used internally by Alnevan framework code. There is usually no reason for a customization to use this constructor.
        /// </summary>
        public TransformOperation(TransformOperation transformOperation)
            : base(transformOperation)
        {
            // Strings, enums and the flag are copied as values.
            this.Source = transformOperation.Source;
            this.EntityDef = transformOperation.EntityDef;
            this.MatchExistingBy = transformOperation.MatchExistingBy;
            this.MatchExistingPolicy = transformOperation.MatchExistingPolicy;
            this.ExistingSourceAttribute = transformOperation.ExistingSourceAttribute;
            this.ExistingTargetAttribute = transformOperation.ExistingTargetAttribute;
            this.ParentAttribute = transformOperation.ParentAttribute;
            this.ChildAttribute = transformOperation.ChildAttribute;
            this.UpdateIfExisting = transformOperation.UpdateIfExisting;
            this.KeyAttribute = transformOperation.KeyAttribute;
            this.ParentKeyAttribute = transformOperation.ParentKeyAttribute;
            this.DataSource = transformOperation.DataSource;
            this.DataSourceParameter = transformOperation.DataSourceParameter;
            this.DataSourceAttributeName = transformOperation.DataSourceAttributeName;
            this.DataSourceAttributeResolution = transformOperation.DataSourceAttributeResolution;
            // The script settings are copied only when present; otherwise the copy keeps null.
            if (transformOperation.DataSourceAttributeResolutionScript != null)
                this.DataSourceAttributeResolutionScript = new ScriptSettings(transformOperation.DataSourceAttributeResolutionScript);
            // Each target attribute is copied, so changes to the copy don't reach the original; a
            // null list becomes empty.
            this.TargetAttributes = new List<TransformTargetAttribute>();
            if (transformOperation.TargetAttributes != null)
                foreach (var targetAttribute in transformOperation.TargetAttributes)
                    this.TargetAttributes.Add(new TransformTargetAttribute(targetAttribute));
        }

        /// <summary>
        /// Overrides Copy so every transform setting carries over when an InflowDef is copied.
        /// </summary>
        public override Operation Copy() { return new TransformOperation(this); }
        #endregion
    }
}
