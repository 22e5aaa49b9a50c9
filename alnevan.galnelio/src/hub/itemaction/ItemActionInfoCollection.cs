using System;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.itemaction
{
    /// <summary>
    /// Represents an ordered collection of <see cref="ItemActionInfo"/>.
    /// </summary>
    public class ItemActionInfoCollection : PropertiedCollection<ItemActionInfo>
    {
        /// <summary>
        /// Names properties.
        /// </summary>
        private static class Names
        {
            /// <summary>
            /// This constant is unused, and the constructor below passes the same literal.
            /// </summary>
            public const string ItemActionInfos = "ItemActionInfos";
        }

        /// <summary>
        /// Constructs an empty collection.
        /// </summary>
        public ItemActionInfoCollection()
            : base( "ItemActionInfos", createItemActionInfo )
        {
        }

        /// <summary>
        /// Constructs a collection containing an array of <see cref="ItemActionInfo"/>.
        /// </summary>
        /// <param name="properties">Collection properties with which to initialize.</param>
        public ItemActionInfoCollection( PropertyCollection properties )
            : base( properties, createItemActionInfo )
        {
        }

        /// <summary>
        /// Given a collection of properties, instantiates the appropraite concrete <see cref="ItemActionInfo"/>.
        /// </summary>
        /// <param name="properties">Indicates the type of action to create.</param>
        /// <returns>A concrete instance of an <see cref="ItemActionInfo"/>.</returns>
        private static ItemActionInfo createItemActionInfo( PropertyCollection properties )
        {
            // Maps the stored property name to its subtype. An unknown name throws
            // DefinitionException instead of falling back to the base type.
            switch (properties.PropertyName)
            {
                case "ItemActionInfo": return new ItemActionInfo( properties );
                case "ViewFileItemActionInfo": return new ViewFileItemActionInfo( properties );
                case "FormItemActionInfo": return new FormItemActionInfo( properties );
                default: throw new alnevan.galnelio.hub.definition.DefinitionException( string.Format( "Unknown ItemActionInfo {0}", properties.PropertyName ) );
            }
        }
    }

    /// <summary>
    /// Describes an item which has an associated form action.
    /// </summary>
    public class FormItemActionInfo : ItemActionInfo
    {
        /// <summary>
        /// Name of properties.
        /// </summary>
        private static class Names
        {
            /// <summary>
            /// Keys for the form reference and the default element name.
            /// </summary>
            public const string FormName = "FormName";
            public const string FormItemActionInfo = "FormItemActionInfo";
        }

        /// <summary>
        /// Constructs an instance with the default name.
        /// </summary>
        public FormItemActionInfo()
            : base( Names.FormItemActionInfo )
        {
        }

        /// <summary>
        /// Constructs an instance from a collection of properties.
        /// </summary>
        /// <param name="properties">Properties with which to initialize.</param>
        public FormItemActionInfo( PropertyCollection properties )
            : base( properties )
        {
        }

        /// <summary>
        /// Gets the FormName property.
        /// </summary>
        public string FormName()
        {
            return Properties.String( Names.FormName );
        }

        /// <summary>
        /// Sets the FormName property.
        /// </summary>
        /// <param name="formName">Value to which to set FormName property.</param>
        /// <returns>This.</returns>
        public FormItemActionInfo FormName( string formName )
        {
            Properties.String( Names.FormName, formName );
            return this;
        }
    }

    /// <summary>
    /// Describes an item action that when taken causes a file to be viewed.
    /// </summary>
    public class ViewFileItemActionInfo : ItemActionInfo
    {
        /// <summary>
        /// Names properties encapsulated by this class.
        /// </summary>
        private static class Names
        {
            /// <summary>
            /// Keys for the file path and the default element name.
            /// </summary>
            public const string Path = "Path";
            public const string ViewFileItemActionInfo = "ViewFileItemActionInfo";
        }

        /// <summary>
        /// Constructs an instance with the default name.
        /// </summary>
        public ViewFileItemActionInfo()
            : base( Names.ViewFileItemActionInfo )
        {
        }

        /// <summary>
        /// Constructs an instance from a collection of properties.
        /// </summary>
        /// <param name="properties">Properties with which to initialize.</param>
        public ViewFileItemActionInfo( PropertyCollection properties )
            : base( properties )
        {
        }

        /// <summary>
        /// Gets the Path property.
        /// </summary>
        /// <returns>Returns Path property.</returns>
        public string Path()
        {
            return Properties.String( Names.Path );
        }

        /// <summary>
        /// Sets the Path property.
        /// </summary>
        /// <param name="path">Value to which to set Path property.</param>
        /// <returns>This.</returns>
        public ViewFileItemActionInfo Path( string path )
        {
            Properties.String( Names.Path, path );
            return this;
        }
    }
}
