/*
 * XML names for entity definitions. Most values equal their identifiers, but there are two kinds
 * of exception. Copy, Options, Expressions and Behaviors hold dotted text with an EntityDef.
 * prefix, and WhereDoesNotEqual and WhereEquals drop the Where prefix. Several names here have the
 * same text as names in EntityXml, EntityHistoryXml and EntityViewXml, so one string can serve
 * more than one class.
 */
namespace alnevan.galnelio.entity.loader
{
    public static class EntityDefXml
    {
        public const string Action = "Action";
        public const string ActionView = "ActionView";
        public const string ActionViews = "ActionViews";
        public const string Attribute = "Attribute";
        public const string Attributes = "Attributes";
        public const string AttributeName = "AttributeName";
        public const string BaseType = "BaseType";
        /// <summary>
        /// Copy holds the dotted text EntityDef.Copy, so it differs from a plain Copy name. The
        /// other dotted names below use the same EntityDef. prefix.
        /// </summary>
        public const string Copy = "EntityDef.Copy";
        public const string CreatedDateTime = "CreatedDateTime";
        public const string CreatedUserName = "CreatedUserName";
        public const string DefaultEntityActions = "DefaultEntityActions";
        public const string DeleteDeactivatesLinks = "DeleteDeactivatesLinks";
        public const string Description = "Description";
        public const string EntityDef = "EntityDef";
        public const string EntityDefs = "EntityDefs";
        public const string EntityType = "EntityType";
        public const string Id = "Id";
        public const string Instance = "Instance";
        public const string InstanceId = "InstanceId";
        public const string Invalidations = "Invalidations";
        public const string Invalidation = "Invalidation";
        public const string IsAttachable = "IsAttachable";
        public const string IsConfigurable = "IsConfigurable";
        public const string IsEnabled = "IsEnabled";
        public const string IsSearchable = "IsSearchable";
        public const string IsReportable = "IsReportable";
        public const string Label = "Label";
        public const string LabelAbbv = "LabelAbbv";
        public const string LabelAbbvPlural = "LabelAbbvPlural";
        public const string LabelPlural = "LabelPlural";
        public const string LastModifiedDateTime = "LastModifiedDateTime";
        public const string LastModifiedUserName = "LastModifiedUserName";
        public const string Name = "Name";
        public const string Operation = "Operation";
        /// <summary>
        /// This differs from DeleteDeactivatesLinks above only by the Owner prefix, and the two are
        /// separate names.
        /// </summary>
        public const string OwnerDeleteDeactivatesLinks = "OwnerDeleteDeactivatesLinks";
        public const string OwnerDeleteDeactivatesOwnerChildren = "OwnerDeleteDeactivatesOwnerChildren";
        public const string ParentDomainId = "ParentDomainId";
        public const string ParentEntityDef = "ParentEntityDef";
        public const string ParentEntityDefs = "ParentEntityDefs";
        public const string ParentEntityDefInstance = "ParentEntityDefInstance";
        public const string AppName = "AppName";
        public const string AppLabel = "AppLabel";
        public const string ParentId = "ParentId";
        public const string ParentInstance = "ParentInstance";
        public const string ParentInstanceId = "ParentInstanceId";
        public const string ParentPartitionId = "ParentPartitionId";
        public const string PartitionId = "PartitionId";
        public const string Permission = "Permission";
        public const string Permissions = "Permissions";
        /// <summary>
        /// PlatformScript and PlatformHooks are distinct names, and EntityTransformXml defines a
        /// PlatformScript with the same text.
        /// </summary>
        public const string PlatformScript = "PlatformScript";
        public const string PlatformHooks = "PlatformHooks";
        /// <summary>
        /// This is the same text as EntityDefTokenXml.EntityDefTokens.
        /// </summary>
        public const string EntityDefTokens = "EntityDefTokens";
        public const string Ref = "Ref";
        public const string Version = "Version";
        /// <summary>
        /// Where keeps its own text, while WhereDoesNotEqual and WhereEquals hold only DoesNotEqual
        /// and Equals, without the Where prefix.
        /// </summary>
        public const string Where = "Where";
        public const string WhereDoesNotEqual = "DoesNotEqual";
        public const string WhereEquals = "Equals";
        /// <summary>
        /// Options, Expressions and Behaviors share the EntityDef. prefix with Copy, so their
        /// values contain a dot and do not match their identifiers.
        /// </summary>
        public const string Options = "EntityDef.Options";
        public const string Expressions = "EntityDef.Expressions";
        public const string Behaviors = "EntityDef.Behaviors";
    }
}
