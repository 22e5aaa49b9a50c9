/*
 * Keeps a data grid column's field name and width in an inherited property collection under the
 * "Field" and "Width" keys, with overloaded getters and setters. Each setter returns the same
 * instance so calls can be chained, as in new DataGridColumnSize().Field("Name").Width(120).
 */
namespace alnevan.galnelio.ui
{
    using System;
    using alnevan.galnelio.property;

    public class DataGridColumnSize : Propertied
    {
        private static class Names
        {
            public const string DataGridColumnSize  = "Size";
            public const string Field               = "Field";
            public const string Width               = "Width";
        }

        public string Field()
        {
            return Properties.String(Names.Field);
        }

        public DataGridColumnSize Field(string field)
        {
            Properties.String(Names.Field, field);

            return this;
        }

        public double Width()
        {
            return Properties.Double(Names.Width);
        }


        public DataGridColumnSize Width(double width)
        {
            Properties.Double(Names.Width, width);

            return this;
        }

        public DataGridColumnSize()
            : base(Names.DataGridColumnSize)
        {
        }

        /// <summary>
        /// Wraps an existing property collection, so the getters read whatever values it already
        /// holds.
        /// </summary>
        public DataGridColumnSize(PropertyCollection properties)
            : base(properties)
        {
        }

    }
}
