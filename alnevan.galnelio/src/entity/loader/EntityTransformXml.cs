/*
 * XML names for entity transforms. They cover source and target definitions, attribute maps and
 * their items, default values by kind, and the hook names around a transform and around attribute
 * transforms. Every value matches its identifier except the four constants whose names start with
 * Date.
 */
namespace alnevan.galnelio.entity.loader
{
    public static class EntityTransformXml
    {
        public const string AutoNumberSettings = "AutoNumberSettings";
        public const string TransformBlockScript = "TransformBlockScript";
        /// <summary>
        /// Boolean, Text and Number name value kinds without the Default prefix that the default
        /// names further down use.
        /// </summary>
        public const string Boolean = "Boolean";
        public const string EntityTransform = "EntityTransform";
        public const string EntityTransforms = "EntityTransforms";
        public const string Name = "Name";
        public const string AttributePrefix = "AttributePrefix";
        public const string Source = "Source";
        public const string Target = "Target";
        public const string Cardinality = "Cardinality";
        public const string OneToManyGroupingAttribute = "OneToManyGroupingAttribute";
        public const string Type = "Type";
        public const string EntityDef = "EntityDef";
        public const string AttributeMap = "AttributeMap";
        public const string Item = "Item";
        /// <summary>
        /// DefaultValue is followed by one default name per kind of value: boolean, date, date and
        /// time, text and number.
        /// </summary>
        public const string DefaultValue = "DefaultValue";
        public const string DefaultBoolean = "DefaultBoolean";
        public const string DefaultDate = "DefaultDate";
        public const string DefaultDateTime = "DefaultDateTime";
        public const string DefaultText = "DefaultText";
        public const string DefaultNumber = "DefaultNumber";
        public const string DataSource = "DataSource";
        /// <summary>
        /// These four constants start with Date, but their values do not. For example,
        /// DateSourceType is written as SourceType and DateOffsetValue as OffsetValue.
        /// </summary>
        public const string DateSourceType = "SourceType";
        public const string DateOffsetEnum = "OffsetEnum";
        public const string DateOffsetValue = "OffsetValue";
        public const string DateOffsetValueAttribute = "OffsetValueAttribute";
        public const string LoadEntityDefaults = "LoadEntityDefaults";
        public const string Text = "Text";
        public const string Number = "Number";
        public const string AlwaysDefault = "AlwaysDefault";
        public const string SourceAttribute = "SourceAttribute";
        public const string TargetAttribute = "TargetAttribute";
        public const string Transform = "Transform";
        public const string AttributeTemplate = "AttributeTemplate";
        public const string PlatformScript = "PlatformScript";
        public const string Operation = "Operation";
        public const string AppendFormat = "AppendFormat";
        public const string Origin = "Origin";
        public const string TransformWhen = "TransformWhen";
        /// <summary>
        /// Five hook names: before and after the transform, after it is saved, and before and after
        /// an attribute transform.
        /// </summary>
        public const string OnBeforeTransform = "OnBeforeTransform";
        public const string OnAfterTransform = "OnAfterTransform";
        public const string OnAfterTransformSaved = "OnAfterTransformSaved";
        public const string OnBeforeAttributeTransform = "OnBeforeAttributeTransform";
        public const string OnAfterAttributeTransform = "OnAfterAttributeTransform";
        public const string AssignIfNew = "AssignIfNew";
    }
}
