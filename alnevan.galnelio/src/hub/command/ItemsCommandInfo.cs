/*
 * Extends CommandInfo with an items path, and exposes visible-when and enabled-when as whole
 * condition collections instead of single conditions. Its own fields wrap the same VisibleWhen and
 * EnabledWhen children that the base class reads. onPropertiesSet rebuilds both layers from stored
 * properties.
 */
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.command
{
    public class ItemsCommandInfo : CommandInfo
    {
        private ConditionCollection _visibleConditions;
        private ConditionCollection _enabledConditions;

        public string ItemsPath()
        {
            return Properties.String(Names.ItemsPath);
        }

        public ItemsCommandInfo ItemsPath(string itemsPath)
        {
            Properties.String(Names.ItemsPath, itemsPath);
            return this;
        }

        /// <summary>
        /// Declared with new, so it hides the base getter rather than overriding it: a call through
        /// a CommandInfo reference still returns only the first condition.
        /// </summary>
        public new ConditionCollection VisibleWhen()
        {
            return _visibleConditions;
        }

        public ItemsCommandInfo VisibleWhen(ConditionCollection conditionCollection)
        {
            // A null argument installs a fresh collection named VisibleWhen without writing it
            // into Properties; a non-null argument is stored as the child and kept in the field.
            if (conditionCollection == null)
            {
                _visibleConditions = new ConditionCollection(Names.VisibleWhen);
            }
            else
            {
                Properties.Properties(Names.VisibleWhen, conditionCollection.Properties);
                _visibleConditions = conditionCollection;
            }
            return this;
        }

        public new ConditionCollection EnabledWhen()
        {
            return _enabledConditions;
        }

        public ItemsCommandInfo EnabledWhen(ConditionCollection conditionCollection)
        {
            if (conditionCollection == null)
            {
                _enabledConditions = new ConditionCollection(Names.EnabledWhen);
            }
            else
            {
                Properties.Properties(Names.EnabledWhen, conditionCollection.Properties);
                _enabledConditions = conditionCollection;
            }
            return this;
        }

        public ItemsCommandInfo() : base(Names.ItemsCommandInfo) { }

        public ItemsCommandInfo(PropertyCollection properties) : base(properties) { }

        protected override void onPropertiesSet()
        {
            // The base pass builds its own wrappers over the same children before this class
            // builds its separate ones. Both fields are reset so that earlier wrappers do not
            // survive a reload.
            base.onPropertiesSet();
            _visibleConditions = null;
            _enabledConditions = null;
            PropertyCollection visibleWhen = Properties.Properties(Names.VisibleWhen);
            if (visibleWhen != null)
            {
                _visibleConditions = new ConditionCollection(visibleWhen);
            }
            PropertyCollection enabledWhen = Properties.Properties(Names.EnabledWhen);
            if (enabledWhen != null)
            {
                _enabledConditions = new ConditionCollection(enabledWhen);
            }
        }

        private static class Names
        {
            public const string ItemsPath = "ItemsPath";
            public const string ItemsCommandInfo = "ItemsCommandInfo";
            public const string VisibleWhen = "VisibleWhen";
            public const string EnabledWhen = "EnabledWhen";
        }
    }
}
