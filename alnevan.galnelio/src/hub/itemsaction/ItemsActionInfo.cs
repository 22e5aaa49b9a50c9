using System;
using System.Linq;
using alnevan.galnelio.property;
using C = alnevan.galnelio.hub.condition;

namespace alnevan.galnelio.hub.itemsaction
{

    /// <summary>
    /// Describes an action to be taken on a collection of entities. The action is found on list which
    /// contains one or more entities. Typically, the "top of list" action that processes the items selected.
    /// </summary>
    public class ItemsActionInfo : Propertied
    {
        /// <summary>
        /// Attribute names encapsulated by this class.
        /// </summary>
        private static class Names
        {
            public const string Label = "Label";
            public const string Name = "Name";
            public const string ItemsPath = "ItemsPath";
            public const string EnabledWhen = "EnabledWhen";
        }

        #region Fields

        /// <summary>
        /// The enabled when condition.
        /// </summary>
        protected C.ConditionCollection _enabledWhen;

        #endregion Fields

        #region Methods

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
        public ItemsActionInfo Name( string name )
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
        public ItemsActionInfo Label( string label )
        {
            Properties.String( Names.Label, label );
            return this;
        }

        /// <summary>
        /// Gets the ItemsPath property.
        /// </summary>
        /// <returns>Returns value of ItemsPath property.</returns>
        public string ItemsPath()
        {
            return Properties.String( Names.ItemsPath );
        }

        /// <summary>
        /// Sets the ItemsPath property.
        /// </summary>
        /// <param name="path">Value to which ItemsPath property is to be set.</param>
        /// <returns>This.</returns>
        public ItemsActionInfo ItemsPath( string path )
        {
            Properties.String( Names.ItemsPath, path );
            return this;
        }

        /// <summary>
        /// Gets the EnabledWhen property.
        /// </summary>
        /// <returns>Returns value of EnabledWhen property.</returns>
        public C.Condition EnabledWhen()
        {
            if (_enabledWhen == null)
            {
                return null;
            }
            else
            {
                return _enabledWhen.FirstOrDefault();
            }
        }

        /// <summary>
        /// Sets the EnabledWhen property.
        /// </summary>
        /// <param name="enabledWhen">Value to which EnabledWhen property is to be set.</param>
        /// <returns>This.</returns>
        public ItemsActionInfo EnabledWhen( C.Condition enabledWhen )
        {
            // The backing collection is created under the EnabledWhen property on first use and
            // cleared afterwards, so at most one condition is held.
            if (_enabledWhen == null)
            {
                _enabledWhen = new C.ConditionCollection( Properties.New( Names.EnabledWhen ) );
            }
            else
            {
                _enabledWhen.Clear();
            }

            // A null argument is added as is. The sibling action types skip null instead.
            _enabledWhen.Add( enabledWhen );
            return this;
        }

        #endregion Methods

        #region Constructors

        /// <summary>
        /// Constructs an instance with a name.
        /// </summary>
        /// <param name="name">Name of this item action.</param>
        public ItemsActionInfo( string name )
            : base( name )
        {
        }

        /// <summary>
        /// Constructs an instance from a collection of properties.
        /// </summary>
        /// <param name="properties">Properties with which to initialize.</param>
        public ItemsActionInfo( PropertyCollection properties )
            : base( properties )
        {
        }

        /// <summary>
        /// Called when the properties have been set, either by the CLR property setter via
        /// the constructor, or via an update through the <see cref="Propertied.Properties"/>.
        /// </summary>
        protected override void onPropertiesSet()
        {
            // Base initialisation runs first so that Properties is populated before the
            // EnabledWhen child is read back into a condition collection.
            base.onPropertiesSet();
            _enabledWhen = null;

            PropertyCollection visibleWhen = Properties.Properties( Names.EnabledWhen );
            if (visibleWhen != null)
            {
                _enabledWhen = new alnevan.galnelio.hub.condition.ConditionCollection( visibleWhen );
            }
        }

        #endregion Constructors
    }

    /// <summary>
    /// Describes an 'Process' action that appears on a list, including the top-of-list area.
    /// </summary>
    public class ProcessItemsActionInfo : ItemsActionInfo
    {
        /// <summary>
        /// Names the type of entity this class represents.
        /// </summary>
        private static class Names
        {
            public const string ProcessItemsActionInfo = "ProcessItemsActionInfo";
        }

        /// <summary>
        /// Constructs an instance with a name.
        /// </summary>
        public ProcessItemsActionInfo()
            : base( Names.ProcessItemsActionInfo )
        {
        }

        /// <summary>
        /// Constructs an instance from a collection of properties.
        /// </summary>
        /// <param name="properties">Properties with which to initialize.</param>
        public ProcessItemsActionInfo( PropertyCollection properties )
            : base( properties )
        {
        }

        #region Methods

        /// <summary>
        /// Called when the properties have been set, either by the CLR property setter via
        /// the constructor, or via an update through the <see cref="Propertied.Properties"/>.
        /// </summary>
        protected override void onPropertiesSet()
        {
            // Adds nothing to the base, so the EnabledWhen condition is still restored there.
            base.onPropertiesSet();
        }

        #endregion Methods
    }
}
