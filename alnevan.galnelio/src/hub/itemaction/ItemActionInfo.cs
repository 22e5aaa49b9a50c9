using System;
using System.Linq;
using alnevan.galnelio.property;
using C = alnevan.galnelio.hub.condition;

namespace alnevan.galnelio.hub.itemaction
{
    /// <summary>
    /// Describes an action that can be taken upon items in a list.
    /// </summary>
    public class ItemActionInfo : Propertied
    {
        /// <summary>
        /// Names properties.
        /// </summary>
        private static class Names
        {
            public const string ItemActionInfo = "ItemActionInfo";
            public const string Name = "Name";
            public const string Label = "Label";
            public const string VisibleWhen = "VisibleWhen";
            public const string EnabledWhen = "EnabledWhen";
        }

        /// <summary>
        /// Visible when condition.
        /// </summary>
        protected C.ConditionCollection _visibleWhen;

        /// <summary>
        /// Enabled when condition.
        /// </summary>
        protected C.ConditionCollection _enabledWhen;

        /// <summary>
        /// Gets the Name property.
        /// </summary>
        /// <returns>Returns value of Name property.</returns>
        public string Name()
        {
            return Properties.String( Names.Name );
        }

        /// <summary>
        /// Sets the Name property.
        /// </summary>
        /// <param name="name">Value to which Name property is to be set.</param>
        /// <returns>This.</returns>
        public ItemActionInfo Name( string name )
        {
            Properties.String( Names.Name, name );
            return this;
        }

        /// <summary>
        /// Gets the Label property.
        /// </summary>
        /// <returns>Returns value of Label property.</returns>
        public string Label()
        {
            return Properties.String( Names.Label );
        }

        /// <summary>
        /// Sets the Label property.
        /// </summary>
        /// <param name="label">Value to which Label property is to be set.</param>
        /// <returns>This.</returns>
        public ItemActionInfo Label( string label )
        {
            Properties.String( Names.Label, label );
            return this;
        }

        /// <summary>
        /// Gets the VisibleWhen property.
        /// </summary>
        /// <returns>Returns value of VisibleWhen property.</returns>
        public C.Condition VisibleWhen()
        {
            return _visibleWhen != null ? _visibleWhen.FirstOrDefault() : null;
        }

        /// <summary>
        /// Sets the VisibleWhen property.
        /// </summary>
        /// <param name="visibleWhen">Value to which VisibleWhen property is to be set.</param>
        /// <returns>This.</returns>
        public ItemActionInfo VisibleWhen( C.Condition visibleWhen )
        {
            // Setting a condition replaces any earlier one. Passing null leaves an empty but
            // present VisibleWhen collection, and the getter then returns null.
            if (_visibleWhen == null)
            {
                _visibleWhen = new C.ConditionCollection( Properties.New( Names.VisibleWhen ) );
            }
            else
            {
                _visibleWhen.Clear();
            }

            if (visibleWhen != null)
            {
                _visibleWhen.Add( visibleWhen );
            }

            return this;
        }

        /// <summary>
        /// Gets the EnabledWhen property.
        /// </summary>
        /// <returns>Returns value of EnabledWhen property.</returns>
        public C.Condition EnabledWhen()
        {
            return _enabledWhen != null ? _enabledWhen.FirstOrDefault() : null;
        }

        /// <summary>
        /// Sets the EnabledWhen property.
        /// </summary>
        /// <param name="enabledWhen">Value to which EnabledWhen property is to be set.</param>
        /// <returns>This.</returns>
        public ItemActionInfo EnabledWhen( C.Condition enabledWhen )
        {
            // Works the same as VisibleWhen: create on first use, otherwise clear, then add only a
            // non-null condition.
            if (_enabledWhen == null)
            {
                _enabledWhen = new C.ConditionCollection( Properties.New( Names.EnabledWhen ) );
            }
            else
            {
                _enabledWhen.Clear();
            }

            if (enabledWhen != null)
            {
                _enabledWhen.Add( enabledWhen );
            }

            return this;
        }

        /// <summary>
        /// Constructs an instance with the default name.
        /// </summary>
        public ItemActionInfo()
            : base( Names.ItemActionInfo )
        {
        }

        /// <summary>
        /// Constructs an instance with a custom name.
        /// </summary>
        /// <param name="name">Name of the action.</param>
        public ItemActionInfo( string name )
            : base( name )
        {
        }

        /// <summary>
        /// Constructs an instance from a collection of properties.
        /// </summary>
        /// <param name="properties">Properties with which to initialize.</param>
        public ItemActionInfo( PropertyCollection properties )
            : base( properties )
        {
        }

        /// <summary>
        /// Rebuilds both condition collections from stored properties after base setup. A missing
        /// child leaves its field null.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            _visibleWhen = null;
            _enabledWhen = null;

            PropertyCollection visibleWhen = Properties.Properties( Names.VisibleWhen );
            if (visibleWhen != null)
            {
                _visibleWhen = new alnevan.galnelio.hub.condition.ConditionCollection( visibleWhen );
            }

            PropertyCollection enabledWhen = Properties.Properties( Names.EnabledWhen );
            if (enabledWhen != null)
            {
                _enabledWhen = new alnevan.galnelio.hub.condition.ConditionCollection( enabledWhen );
            }
        }
    }
}
