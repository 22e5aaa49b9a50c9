/*
 * Holds one column value together with the conditions under which it is shown; the copy
 * constructor copies the value text and gives the copy a new list with each Conditional copied
 * through its copy constructor.
 */
using System.Collections.Generic;
using alnevan.galnelio.condition;

namespace alnevan.galnelio.ui
{
    /// <summary>
    /// A value of a tree list view column, shown where its VisibleWhen conditions hold.
    /// </summary>
    public class TreeListViewColumnValue
    {
        public TreeListViewColumnValue()
        {
            VisibleWhen = new List<Conditional>();
        }

        public TreeListViewColumnValue(TreeListViewColumnValue columnValue)
        {
            Value = columnValue.Value;
            VisibleWhen = new List<Conditional>();
            // A null VisibleWhen on the source becomes an empty list rather than staying null.
            if (columnValue.VisibleWhen != null)
            {
                foreach (Conditional conditional in columnValue.VisibleWhen)
                {
                    VisibleWhen.Add(new Conditional(conditional));
                }
            }
        }

        public string Value { get; set; }

        public List<Conditional> VisibleWhen { get; set; }
    }
}
