/*
 * Describes one table column's sizing as plain string properties: width, minimum and maximum
 * width, and margin. Each has a getter and a fluent setter returning the same instance. The values
 * are not parsed here, so whatever text is stored is exactly what the getters return.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.hub.definition.visual
{
    public class TableColumnDefinition : Propertied
    {
        public String Width()
        {
            return Properties.String(Names.Width);
        }

        public TableColumnDefinition Width(string width)
        {
            Properties.String(Names.Width, width);
            return this;
        }

        public String MinWidth()
        {
            return Properties.String(Names.MinWidth);
        }

        public TableColumnDefinition MinWidth(string minWidth)
        {
            Properties.String(Names.MinWidth, minWidth);
            return this;
        }
        
        public String MaxWidth()
        {
            return Properties.String(Names.MaxWidth);
        }

        public TableColumnDefinition MaxWidth(string maxWidth)
        {
            Properties.String(Names.MaxWidth, maxWidth);
            return this;
        }
        
        public String Margin()
        {
            return Properties.String(Names.Margin);
        }

        public TableColumnDefinition Margin(string margin)
        {
            Properties.String(Names.Margin, margin);
            return this;
        }

        /// <summary>
        /// A new column is created with the element name ColumnDefinition. The other constructor
        /// wraps an existing property collection, which is how Table builds columns when loading
        /// stored definitions.
        /// </summary>
        public TableColumnDefinition()
            : base(Names.ColumnDefinition)
        {
        }

        public TableColumnDefinition(PropertyCollection properties)
            : base(properties)
        {
        }

        private static class Names
        {
            public static string ColumnDefinition = "ColumnDefinition";
            public static string Width = "Width";
            public static string MinWidth = "MinWidth";
            public static string MaxWidth = "MaxWidth";
            public static string Margin = "Margin";
        }
    }
}
