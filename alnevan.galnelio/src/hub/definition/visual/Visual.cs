/*
 * Forms the abstract base of the visual element tree: each element is a property-backed collection
 * of child visuals, built from stored properties by VisualFactory.Create. Simple settings such as
 * name, margin, width or read-only state are read straight from the property store with defaults.
 * Border, location, the visibility and enabled conditions, and the permissions are cached as
 * wrapper objects rebuilt in onPropertiesSet. Culturize walks the tree so every element can
 * tokenize its own text. ActorAccess and PermissionAccess record computed access flags back into
 * the properties.
 */
using System;
using System.Linq;
using alnevan.galnelio.property;
using alnevan.galnelio.hub.query;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.ui;

namespace alnevan.galnelio.hub.definition.visual
{
    public abstract class Visual : PropertiedCollection<Visual>, IVisualElement
    {
        protected static class Names { public const string AutomationId = "AutomationId", Background = "Background", Border = "Border", IsReadOnly = "IsReadOnly", IsRequired = "IsRequired", Location = "Location", DataTag = "DataTag", VisibleWhen = "VisibleWhen", EnabledWhen = "EnabledWhen", Permission = "Permission", EditPermission = "EditPermission", IsPermissionDenied = "IsPermissionDenied", IsEditPermissionDenied = "IsEditPermissionDenied", Name = "Name", Margin = "Margin", Width = "Width", MinWidth = "MinWidth", DisableAutoLayout = "DisableAutoLayout", EditActors = "EditActors", IsEditActorsSatisfied = "IsEditActorsSatisfied"; }

        #region Members
        /// <summary>
        /// Cached wrappers over child property nodes, assigned in onPropertiesSet. Border and
        /// location are reset to null when their node is missing, whereas the permission and
        /// condition fields keep any earlier value.
        /// </summary>
        protected Border _border = null;
        protected Location _location = null;
        protected Permission _permission;
        protected Permission _editPermission;
        protected ConditionCollection _visibleWhen = null;
        protected ConditionCollection _enabledWhen = null;
        #endregion

        #region Type

        /// <summary>
        /// Each concrete element reports its own type string, such as Tab or Table.
        /// </summary>
        public abstract String Type
        {
            get;
        }

        #endregion

        /// <summary>
        /// Both constructors pass VisualFactory.Create, so child elements in the collection are
        /// materialized by the factory.
        /// </summary>
        public Visual(String name) : base(name, VisualFactory.Create) { }
        public Visual(PropertyCollection properties) : base(properties, VisualFactory.Create) { }

        #region Internals

        public void Culturize(Func<String, String> tokenizer) { culturize(tokenizer); }

        #endregion
        #region Permissions
        /// <summary>
        /// Records whether the edit actors were satisfied; the getter falls back to true when no
        /// value is stored.
        /// </summary>
        public void ActorAccess(bool? isEditActorsSatisfied)
        {
            Properties.Bool(Names.IsEditActorsSatisfied, isEditActorsSatisfied);
        }

        /// <summary>
        /// Both flags are read back by getters with no default value, so they stay nullable.
        /// </summary>
        public void PermissionAccess(bool? isPermissionDenied, bool? isEditPermissionDenied)
        {
            Properties.Bool(Names.IsPermissionDenied, isPermissionDenied);
            Properties.Bool(Names.IsEditPermissionDenied, isEditPermissionDenied);
        }
        #endregion

        public String AutomationId() { return Properties.String(Names.AutomationId); }

        public Border Border() { return _border; }
        
        public bool IsReadOnly() { return Properties.BoolOrDefault(Names.IsReadOnly, false).Value; }
        public Visual IsReadOnly(bool isReadOnly) { Properties.Bool(Names.IsReadOnly, isReadOnly); return this; }

        public bool IsRequired() { return Properties.BoolOrDefault(Names.IsRequired, false).Value; }

        public string Name() { return Properties.String(Names.Name); }

        public string Margin() { return Properties.String(Names.Margin); }

        public string Width() { return Properties.String(Names.Width); }

        public string MinWidth() { return Properties.String(Names.MinWidth); }

        public string Background() { return Properties.String(Names.Background); }

        public Location Location() { return _location; }

        public bool DisableAutoLayout() { return Properties.BoolOrDefault(Names.DisableAutoLayout, false).Value; }

        public string DataTag() { return Properties.String(Names.DataTag); }

        /// <summary>
        /// Returns only the first condition of the loaded collection, or null when no VisibleWhen
        /// node was loaded or the collection holds nothing. EnabledWhen below follows the same
        /// rule.
        /// </summary>
        public Condition VisibleWhen()
        {
            var visibleWhen = _visibleWhen;
            if (visibleWhen == null) return null;
            return visibleWhen.FirstOrDefault();
        }

        public Condition EnabledWhen()
        {
            var enabledWhen = _enabledWhen;
            if (enabledWhen == null) return null;
            return enabledWhen.FirstOrDefault();
        }

        public string EditActors() { return Properties.String(Names.EditActors); }

        /// <summary>
        /// Unlike the other boolean getters, which default to false, an unset value here counts as
        /// satisfied.
        /// </summary>
        public bool IsEditActorsSatisfied() { return Properties.BoolOrDefault(Names.IsEditActorsSatisfied, true).Value; }

        public Permission Permission()
        {
            return _permission;
        }

        public Permission EditPermission()
        {
            return _editPermission;
        }

        public bool? IsPermissionDenied() { return Properties.BoolOrDefault(Names.IsPermissionDenied); }
        public bool? IsEditPermissionDenied() { return Properties.BoolOrDefault(Names.IsEditPermissionDenied); }

        public abstract void ApplyDataTag(DataTag dataTag);

        /// <summary>
        /// Recurses depth first into every child. Subclasses that override this call the base
        /// first, so children are tokenized before the element's own label.
        /// </summary>
        protected virtual void culturize(Func<String, String> tokenizer)
        {
            foreach (var element in this)
            {
                element.culturize(tokenizer);
            }
        }

        /// <summary>
        /// Runs the base handling first, then rebuilds each cached wrapper from its child node.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var border = Properties.Properties(Names.Border);
            _border = border == null ? null : new Border(border);

            var location = Properties.Properties(Names.Location);
            _location = location == null ? null : new Location(location);

            var condition = Properties.Properties(Names.VisibleWhen);
            if (condition != null)
            {
                _visibleWhen = new ConditionCollection(condition);
            }

            var enable = Properties.Properties(Names.EnabledWhen);
            if (enable != null)
            {
                _enabledWhen = new ConditionCollection(enable);
            }

            var permission = Properties.Properties(Names.Permission);
            if (permission != null)
            {
                _permission = new Permission(permission);
            }

            var editPermission = Properties.Properties(Names.EditPermission);
            if (editPermission != null)
            {
                _editPermission = new Permission(editPermission);
            }
        }
    }
}
