/*
 * Describes one table row's sizing as string properties for height, minimum height and maximum
 * height, each with a getter and a fluent setter. The strings are stored and returned as given,
 * without parsing.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.hub.definition.visual
{
    public class TableRowDefinition : Propertied
    {
        public String Height()
        {
            return Properties.String(Names.Height);
        }

        public TableRowDefinition Height(string height)
        {
            Properties.String(Names.Height, height);
            return this;
        }

        public String MinHeight()
        {
            return Properties.String(Names.MinHeight);
        }

        public TableRowDefinition MinHeight(string minHeight)
        {
            Properties.String(Names.MinHeight, minHeight);
            return this;
        }

        public String MaxHeight()
        {
            return Properties.String(Names.MaxHeight);
        }

        public TableRowDefinition MaxHeight(string maxHeight)
        {
            Properties.String(Names.MaxHeight, maxHeight);
            return this;
        }

        /// <summary>
        /// A new row gets the element name RowDefinition, while the property-collection constructor
        /// is the one Table uses to wrap stored rows.
        /// </summary>
        public TableRowDefinition()
            : base(Names.RowDefinition)
        {
        }

        public TableRowDefinition(PropertyCollection properties)
            : base(properties)
        {
        }

        private static class Names
        {
            public static string RowDefinition = "RowDefinition";
            public static string Height = "Height";
            public static string MinHeight = "MinHeight";
            public static string MaxHeight = "MaxHeight";
        }
    }
}
