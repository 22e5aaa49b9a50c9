/*
 * Describes one attribute of an entity definition: its name, data type, labels, flags, linking and
 * lookup settings, length limit, default values, calculated and data-function settings,
 * date-difference expression and history type. Most members are plain fields behind get/set
 * properties with no checks, so any value, including a null string, is accepted. The default
 * constructor prepares empty DefaultValues and DataFunctionParameters. The copy constructor
 * produces a copy whose collections and nested settings are new objects; EntityDef and
 * EntityDefAttributeList call it when they copy attribute lists. ToString gives a short summary of
 * the name and data type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.common;

namespace alnevan.galnelio.entity
{
    public class EntityDefAttribute
    {
        private String _name;
        private EntityAttributeDataType _dataType;
        private String _label;
        private String _description;
        private Boolean _isConfigurable;
        private Boolean _isMultiLineInConfig;
        private Boolean _isUniqueInHierarchy;
        private Boolean _isInherited;
        private Boolean _isRequired;
        private BooleanType _isSearchable;
        private BooleanType _isSortable;
        /// <summary>
        /// Starts as BooleanType.True, unlike the other BooleanType fields, which start at the
        /// type's default. A newly constructed attribute therefore counts as persisted until told
        /// otherwise.
        /// </summary>
        private BooleanType _isPersisted = BooleanType.True;
        private String _linkedEntityDefName;
        private Int64 _maxLength;
        /// <summary>
        /// Holds DefaultValueBase instances; the copy constructor copies them through
        /// DefaultValueHelper.Copy rather than through a constructor.
        /// </summary>
        private List<alnevan.galnelio.entity.data.defaultvalue.DefaultValueBase> _defaultValues;
        private EntityReferenceType _referenceType;
        private EntityAttributeType _type;
        private alnevan.galnelio.entity.data.calculated.CalculatedSetting _calculatedSetting;
        private String _linkedEntityDefMode;
        private String _lookupListName;
        private String _dataSourceName;
        private String _template;
        private Cardinality _cardinality;
        private String _dataFunction;
        private EntityAttributeRuntimeType _runtimeType;
        private alnevan.galnelio.parameter.ParameterCollection _dataFunctionParameters;

        public String Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public EntityAttributeDataType DataType
        {
            get { return _dataType; }
            set { _dataType = value; }
        }

        public String Label
        {
            get { return _label; }
            set { _label = value; }
        }

        public String Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public Boolean IsConfigurable
        {
            get { return _isConfigurable; }
            set { _isConfigurable = value; }
        }

        public Boolean IsMultiLineInConfig
        {
            get { return _isMultiLineInConfig; }
            set { _isMultiLineInConfig = value; }
        }

        public Boolean IsUniqueInHierarchy
        {
            get { return _isUniqueInHierarchy; }
            set { _isUniqueInHierarchy = value; }
        }

        public Boolean IsInherited
        {
            get { return _isInherited; }
            set { _isInherited = value; }
        }
        public Boolean IsRequired
        {
            get { return _isRequired; }
            set { _isRequired = value; }
        }

        public BooleanType IsSearchable
        {
            get { return _isSearchable; }
            set { _isSearchable = value; }
        }

        public BooleanType IsSortable
        {
            get { return _isSortable; }
            set { _isSortable = value; }
        }

        public BooleanType IsPersisted
        {
            get { return _isPersisted; }
            set { _isPersisted = value; }
        }

        public String LinkedEntityDefName
        {
            get { return _linkedEntityDefName; }
            set { _linkedEntityDefName = value; }
        }

        public Int64 MaxLength
        {
            get { return _maxLength; }
            set { _maxLength = value; }
        }

        public List<alnevan.galnelio.entity.data.defaultvalue.DefaultValueBase> DefaultValues
        {
            get { return _defaultValues; }
            set { _defaultValues = value; }
        }

        public EntityReferenceType ReferenceType
        {
            get { return _referenceType; }
            set { _referenceType = value; }
        }

        public EntityAttributeType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public alnevan.galnelio.entity.data.calculated.CalculatedSetting CalculatedSetting
        {
            get { return _calculatedSetting; }
            set { _calculatedSetting = value; }
        }

        public String LinkedEntityDefMode
        {
            get { return _linkedEntityDefMode; }
            set { _linkedEntityDefMode = value; }
        }

        public String LookupListName
        {
            get { return _lookupListName; }
            set { _lookupListName = value; }
        }

        public String DataSourceName
        {
            get { return _dataSourceName; }
            set { _dataSourceName = value; }
        }

        public String Template
        {
            get { return _template; }
            set { _template = value; }
        }

        public Cardinality Cardinality
        {
            get { return _cardinality; }
            set { _cardinality = value; }
        }

        public String DataFunction
        {
            get { return _dataFunction; }
            set { _dataFunction = value; }
        }

        public EntityAttributeRuntimeType RuntimeType
        {
            get { return _runtimeType; }
            set { _runtimeType = value; }
        }

        public alnevan.galnelio.parameter.ParameterCollection DataFunctionParameters
        {
            get { return _dataFunctionParameters; }
            set { _dataFunctionParameters = value; }
        }

        /// <summary>
        /// Has no initializer, so it is null on a new attribute; the copy constructor rebuilds it
        /// only when the source has one.
        /// </summary>
        public alnevan.galnelio.hub.expression.DateDiffExpression DateDiff { get; set; }

        /// <summary>
        /// Has no initializer, so a new attribute holds the type's default value.
        /// </summary>
        public EntityAttributeHistoryType HistoryType { get; set; }

        /// <summary>
        /// Only the two collections are created. CalculatedSetting and DateDiff stay null, and the
        /// other reference members, such as Name, stay null until assigned.
        /// </summary>
        public EntityDefAttribute()
        {
            DefaultValues = new List<alnevan.galnelio.entity.data.defaultvalue.DefaultValueBase>();
            DataFunctionParameters = new alnevan.galnelio.parameter.ParameterCollection();
        }

        /// <summary>
        /// Copies scalar and string members by assignment, then builds new collections and nested
        /// settings, so edits to the copy's parameters, default values, calculated setting or
        /// date-diff do not reach the source. The source must not be null, since its members are
        /// read without a check.
        /// </summary>
        public EntityDefAttribute(EntityDefAttribute entityDefAttribute)
        {
            this.Name = entityDefAttribute.Name;
            this.DataType = entityDefAttribute.DataType;
            this.Label = entityDefAttribute.Label;
            this.Description = entityDefAttribute.Description;
            this.IsConfigurable = entityDefAttribute.IsConfigurable;
            this.IsUniqueInHierarchy = entityDefAttribute.IsUniqueInHierarchy;
            this.IsInherited = entityDefAttribute.IsInherited;
            this.IsSearchable = entityDefAttribute.IsSearchable;
            this.IsSortable = entityDefAttribute.IsSortable;
            this.IsRequired = entityDefAttribute.IsRequired;
            this.IsPersisted = entityDefAttribute.IsPersisted;
            this.LinkedEntityDefName = entityDefAttribute.LinkedEntityDefName;
            this.MaxLength = entityDefAttribute.MaxLength;
            this.ReferenceType = entityDefAttribute.ReferenceType;
            this.Type = entityDefAttribute.Type;
            this.LinkedEntityDefMode = entityDefAttribute.LinkedEntityDefMode;
            this.LookupListName = entityDefAttribute.LookupListName;
            this.DataSourceName = entityDefAttribute.DataSourceName;
            this.Cardinality = entityDefAttribute.Cardinality;
            this.Template = entityDefAttribute.Template;
            this.DataFunction = entityDefAttribute.DataFunction;
            this.RuntimeType = entityDefAttribute.RuntimeType;
            this.HistoryType = entityDefAttribute.HistoryType;

            // The parameter collection is always created, even for a source whose collection is
            // null, so the copy never has a null DataFunctionParameters.
            this.DataFunctionParameters = new alnevan.galnelio.parameter.ParameterCollection();
            if (entityDefAttribute.DataFunctionParameters != null)
            {
                foreach (alnevan.galnelio.parameter.Parameter parameter in entityDefAttribute.DataFunctionParameters)
                {
                    this.DataFunctionParameters.Add(new alnevan.galnelio.parameter.Parameter(parameter));
                }
            }

            this.DefaultValues = new List<alnevan.galnelio.entity.data.defaultvalue.DefaultValueBase>();
            if (entityDefAttribute.DefaultValues != null)
            {
                // Select is lazy, but AddRange enumerates it at once, so every
                // DefaultValueHelper.Copy call happens here, in source order.
                this.DefaultValues.AddRange(entityDefAttribute.DefaultValues.Select(dv => alnevan.galnelio.entity.data.defaultvalue.DefaultValueHelper.Copy(dv)));
            }

            if (entityDefAttribute.CalculatedSetting != null)
            {
                // Copied through the CalculatedSetting copy constructor only when present;
                // otherwise the field keeps its null default.
                this.CalculatedSetting = new alnevan.galnelio.entity.data.calculated.CalculatedSetting(entityDefAttribute.CalculatedSetting);
            }
            if(entityDefAttribute.DateDiff != null)
            {
                // The new expression wraps a PropertyCollection constructed from the source's
                // Properties, whereas EntityDef copies its property-backed objects with
                // Properties.Clone().
                this.DateDiff = new alnevan.galnelio.hub.expression.DateDiffExpression(new alnevan.galnelio.property.PropertyCollection(entityDefAttribute.DateDiff.Properties));
            }
        }
        /// <summary>
        /// Formats as "Name: {Name} DataType: {DataType}". For example, an attribute named Amount
        /// gives "Name: Amount DataType: " followed by its data type text, and a null Name becomes
        /// an empty string in the output.
        /// </summary>
        public override string ToString()
        {
            return String.Format("Name: {0} DataType: {1}", Name, DataType.ToString());
        }
    }
}
