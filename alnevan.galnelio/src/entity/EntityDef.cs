/*
 * Holds the metadata of one entity definition: labels, flags, timestamps, the attribute list,
 * parent definitions, permissions, script and hook settings, tokens, invalidation names, and four
 * property-backed settings objects (options, expressions, copy and behaviors). The Loader
 * attribute ties the class to EntityDefLoader, and the inherited Name is combined with AppName to
 * form the composite name. The default constructor starts every list empty and leaves the settings
 * objects null. The copy constructor builds a deep copy whose lists and nested objects are new
 * instances. GetCompositeName joins AppName and Name once and then returns the cached result.
 */
using System;
using System.Collections.Generic;
using alnevan.galnelio.appresource;
using alnevan.galnelio.option;
using alnevan.galnelio.common;
using alnevan.galnelio.permission;
using alnevan.galnelio.script;
using alnevan.galnelio.loader;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.utility;
using alnevan.galnelio.hook;
using alnevan.galnelio.hub.expression;
using alnevan.galnelio.entity.copy;
using alnevan.galnelio.hub.behavior;
using alnevan.galnelio.property;

namespace alnevan.galnelio.entity
{
    [Loader(typeof(EntityDefLoader))]
    public class EntityDef : AppResourceBase
    {
        /// <summary>
        /// Cache for GetCompositeName, null until the first call. Nothing else in this class writes
        /// it, so AppName and Name should be final before that call, or the cached value keeps the
        /// old pair. The copy constructor does not carry it over, so a copy computes its own.
        /// </summary>
        private String _fqEntityDefName;

        /// <summary>
        /// Static and not readonly, so one value is shared by every EntityDef, and an assignment
        /// anywhere changes it for all readers.
        /// </summary>
        public static string ExchangeEntityDefSuffix = "Exchange";

        private OptionCollection _options;
        private EntityDefAttributeList _attributes;
        private DateTime _createdDateTime;
        private String _defaultEntityActionList;
        private String _defaultReport;
        private String _description;
        private EntityType _entityType;
        private BooleanType _isAttachable;
        private BooleanType _isBrowsable;
        private BooleanType _isConfigurable;
        private BooleanType _isReportable;
        private BooleanType _isSearchable;
        private String _label;
        private String _labelAbbv;
        private String _labelAbbvPlural;
        private String _labelPlural;
        private DateTime _lastModifiedDateTime;
        private BooleanType _ownerDeleteDeactivatesLinks;
        private BooleanType _deleteDeactivatesLinks;
        private BooleanType _ownerDeleteDeactivatesOwnerChildren;
        private String _appName;
        private String _appLabel;
        private List<EntityDef> _parentEntityDefs;
        private List<Permission> _permissions;
        private ScriptSettings _platformScript;
        private List<PlatformHook> _platformHooks;
        private List<EntityDefToken> _tokens;
        /// <summary>
        /// Backs the Invalidations property. It holds plain strings, which the copy constructor
        /// adds by reference because strings cannot change.
        /// </summary>
        private List<String> _invalidationAttributes;
        private ExpressionCollection _expressions;
        private Copy _copy;
        private Behaviors _behaviors;

        /// <summary>
        /// Starts Attributes, ParentEntityDefs, Permissions, PlatformHooks, Tokens and
        /// Invalidations as empty collections, so loops over them need no null check. Options,
        /// PlatformScript, Expressions, Copy and Behaviors stay null until set, and callers must
        /// check those.
        /// </summary>
        public EntityDef()
        {
            this.Attributes = new EntityDefAttributeList();
            this.ParentEntityDefs = new System.Collections.Generic.List<EntityDef>();
            this.Permissions = new System.Collections.Generic.List<Permission>();
            this.PlatformHooks = new System.Collections.Generic.List<PlatformHook>();
            this.Tokens = new System.Collections.Generic.List<EntityDefToken>();
            this.Invalidations = new System.Collections.Generic.List<string>();
        }

        /// <summary>
        /// Builds a deep copy. Value and string members are assigned directly, each collection is
        /// rebuilt with a copy of every element, and the settings objects are recreated around
        /// their properties. Every list on the copy is non-null even when the source's list was
        /// null, while PlatformScript, Options, Expressions, Copy and Behaviors stay null when the
        /// source's are null. The base(entityDef) call runs before this body.
        /// </summary>
        public EntityDef(EntityDef entityDef)
            : base(entityDef)
        {

            this.CreatedDateTime = entityDef.CreatedDateTime;
            this.DefaultEntityActionList = entityDef.DefaultEntityActionList;
            this.DefaultReport = entityDef.DefaultReport;
            this.Description = entityDef.Description;
            this.EntityType = entityDef.EntityType;
            this.IsAttachable = entityDef.IsAttachable;
            this.IsBrowsable = entityDef.IsBrowsable;
            this.IsConfigurable = entityDef.IsConfigurable;
            this.IsReportable = entityDef.IsReportable;
            this.IsSearchable = entityDef.IsSearchable;
            this.Label = entityDef.Label;
            this.LabelAbbv = entityDef.LabelAbbv;
            this.LabelAbbvPlural = entityDef.LabelAbbvPlural;
            this.LabelPlural = entityDef.LabelPlural;
            this.LastModifiedDateTime = entityDef.LastModifiedDateTime;
            this.OwnerDeleteDeactivatesLinks = entityDef.OwnerDeleteDeactivatesLinks;
            this.OwnerDeleteDeactivatesOwnerChildren = entityDef.OwnerDeleteDeactivatesOwnerChildren;
            this.DeleteDeactivatesLinks = entityDef.DeleteDeactivatesLinks;
            this.AppName = entityDef.AppName;

            if (entityDef.Options != null)
            {
                // The copy gets a new OptionCollection over a clone of the source's Properties,
                // as the Expressions, Copy and Behaviors copies below do.
                this.Options = new OptionCollection(entityDef.Options.Properties.Clone());
            }

            // Each attribute goes through the EntityDefAttribute copy constructor and then
            // EntityDefAttributeList.Add, so the copy's attributes are separate objects kept in
            // source order.
            this.Attributes = new EntityDefAttributeList();
            if (entityDef.Attributes != null)
            {
                foreach (EntityDefAttribute entityDefAttribute in entityDef.Attributes)
                {
                    this.Attributes.Add(new EntityDefAttribute(entityDefAttribute));
                }
            }

            this.ParentEntityDefs = new System.Collections.Generic.List<EntityDef>();
            if (entityDef.ParentEntityDefs != null)
            {
                foreach (EntityDef parentEntityDef in entityDef.ParentEntityDefs)
                {
                    // Parents are copied with this same constructor, so the recursion clones each
                    // parent's own parents in turn, and the copy shares no EntityDef objects with
                    // the source.
                    this.ParentEntityDefs.Add(new EntityDef(parentEntityDef));
                }
            }

            this.Permissions = new System.Collections.Generic.List<Permission>();
            if (entityDef.Permissions != null)
            {
                foreach (Permission permission in entityDef.Permissions)
                {
                    this.Permissions.Add(new Permission(permission));
                }
            }

            // Unlike Options, Expressions, Copy and Behaviors, the script settings are copied
            // through the ScriptSettings copy constructor rather than by cloning Properties.
            if (entityDef.PlatformScript != null)
            {
                this.PlatformScript = new ScriptSettings(entityDef.PlatformScript);
            }

            this.PlatformHooks = new System.Collections.Generic.List<PlatformHook>();
            if (entityDef.PlatformHooks != null)
            {
                foreach (PlatformHook platformHook in entityDef.PlatformHooks)
                {
                    this.PlatformHooks.Add(new PlatformHook(platformHook));
                }
            }

            // Tokens are copied through the EntityDefToken copy constructor, which copies its four
            // strings.
            this.Tokens = new System.Collections.Generic.List<EntityDefToken>();
            if (entityDef.Tokens != null)
            {
                foreach (EntityDefToken token in entityDef.Tokens)
                {
                    this.Tokens.Add(new EntityDefToken(token));
                }
            }

            this.Invalidations = new System.Collections.Generic.List<string>();
            if (entityDef.Invalidations != null)
            {
                foreach (String invalidationAttribute in entityDef.Invalidations)
                {
                    this.Invalidations.Add(invalidationAttribute);
                }
            }

            if (entityDef.Expressions != null)
            {
                this.Expressions = new ExpressionCollection(entityDef.Expressions.Properties.Clone());
            }

            if (entityDef.Copy != null)
            {
                this.Copy = new Copy(entityDef.Copy.Properties.Clone());
            }

            if (entityDef.Behaviors != null)
            {
                this.Behaviors = new Behaviors(entityDef.Behaviors.Properties.Clone());
            }
        }

        /// <summary>
        /// Returns the name that ObjectNameHelper.CreateCompositeObjectName builds from AppName and
        /// Name. It is computed on the first call, and the cached string is returned afterwards, so
        /// a later change to either part is not reflected.
        /// </summary>
        public String GetCompositeName()
        {
            if (_fqEntityDefName == null)
            {
                _fqEntityDefName = ObjectNameHelper.CreateCompositeObjectName(this.AppName, this.Name);
            }
            return _fqEntityDefName;
        }

        public OptionCollection Options
        {
            get { return _options; }
            set { _options = value; }
        }

        public EntityDefAttributeList Attributes
        {
            get { return _attributes; }
            set { _attributes = value; }
        }

        public DateTime CreatedDateTime
        {
            get { return _createdDateTime; }
            set { _createdDateTime = value; }
        }

        public String DefaultEntityActionList
        {
            get { return _defaultEntityActionList; }
            set { _defaultEntityActionList = value; }
        }

        public String DefaultReport
        {
            get { return _defaultReport; }
            set { _defaultReport = value; }
        }

        public String Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public EntityType EntityType
        {
            get { return _entityType; }
            set { _entityType = value; }
        }

        public BooleanType IsAttachable
        {
            get { return _isAttachable; }
            set { _isAttachable = value; }
        }

        public BooleanType IsBrowsable
        {
            get { return _isBrowsable; }
            set { _isBrowsable = value; }
        }

        public BooleanType IsConfigurable
        {
            get { return _isConfigurable; }
            set { _isConfigurable = value; }
        }

        public BooleanType IsReportable
        {
            get { return _isReportable; }
            set { _isReportable = value; }
        }

        public BooleanType IsSearchable
        {
            get { return _isSearchable; }
            set { _isSearchable = value; }
        }

        public String Label
        {
            get { return _label; }
            set { _label = value; }
        }

        public String LabelAbbv
        {
            get { return _labelAbbv; }
            set { _labelAbbv = value; }
        }

        public String LabelAbbvPlural
        {
            get { return _labelAbbvPlural; }
            set { _labelAbbvPlural = value; }
        }

        public String LabelPlural
        {
            get { return _labelPlural; }
            set { _labelPlural = value; }
        }

        public DateTime LastModifiedDateTime
        {
            get { return _lastModifiedDateTime; }
            set { _lastModifiedDateTime = value; }
        }

        public BooleanType OwnerDeleteDeactivatesLinks
        {
            get { return _ownerDeleteDeactivatesLinks; }
            set { _ownerDeleteDeactivatesLinks = value; }
        }

        public BooleanType DeleteDeactivatesLinks
        {
            get { return _deleteDeactivatesLinks; }
            set { _deleteDeactivatesLinks = value; }
        }

        public BooleanType OwnerDeleteDeactivatesOwnerChildren
        {
            get { return _ownerDeleteDeactivatesOwnerChildren; }
            set { _ownerDeleteDeactivatesOwnerChildren = value; }
        }

        public String AppName
        {
            get { return _appName; }
            set { _appName = value; }
        }

        public String AppLabel
        {
            get { return _appLabel; }
            set { _appLabel = value; }
        }

        /// <summary>
        /// Holds full EntityDef objects rather than names; the copy constructor copies each one
        /// recursively.
        /// </summary>
        public List<EntityDef> ParentEntityDefs
        {
            get { return _parentEntityDefs; }
            set { _parentEntityDefs = value; }
        }

        public List<Permission> Permissions
        {
            get { return _permissions; }
            set { _permissions = value; }
        }

        public ScriptSettings PlatformScript
        {
            get { return _platformScript; }
            set { _platformScript = value; }
        }

        public List<PlatformHook> PlatformHooks
        {
            get { return _platformHooks; }
            set { _platformHooks = value; }
        }

        public List<EntityDefToken> Tokens
        {
            get { return _tokens; }
            set { _tokens = value; }
        }

        /// <summary>
        /// Exposed as Invalidations but stored in _invalidationAttributes.
        /// </summary>
        public List<String> Invalidations
        {
            get { return _invalidationAttributes; }
            set { _invalidationAttributes = value; }
        }

        public ExpressionCollection Expressions
        {
            get { return _expressions; }
            set { _expressions = value; }
        }

        public Copy Copy
        {
            get { return _copy; }
            set { _copy = value; }
        }

        public Behaviors Behaviors
        {
            get { return _behaviors; }
            set { _behaviors = value; }
        }
    }
}
