/*
 * Describes one tree list view column: label, value, width text, field data type and a list of
 * TreeListViewColumnValue entries. The copy constructor assigns the plain properties and rebuilds
 * Values by copying each entry, which in turn copies its VisibleWhen conditions.
 */
using System.Collections.Generic;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.ui
{
    /// <summary>
    /// One column of a tree list view: its label, the value shown, its width and data type, and
    /// conditional values.
    /// </summary>
    public class TreeListViewColumn
    {
        public TreeListViewColumn()
        {
            Values = new List<TreeListViewColumnValue>();
        }

        public TreeListViewColumn(TreeListViewColumn column)
        {
            Label = column.Label;
            Value = column.Value;
            Width = column.Width;
            FieldDataType = column.FieldDataType;
            Values = new List<TreeListViewColumnValue>();
            // A source with null Values yields an empty list, so Values is non-null after either
            // constructor, the same as on a new column.
            if (column.Values != null)
            {
                foreach (TreeListViewColumnValue value in column.Values)
                {
                    Values.Add(new TreeListViewColumnValue(value));
                }
            }
        }

        public string Label { get; set; }

        public string Value { get; set; }

        public string Width { get; set; }

        public EntityAttributeDataType FieldDataType { get; set; }

        public List<TreeListViewColumnValue> Values { get; set; }
    }
}
