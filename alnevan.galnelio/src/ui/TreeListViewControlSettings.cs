/*
 * Holds a tree list view's columns and the name of the data source field for the item count. Its
 * copy constructor copies each column, which copies that column's values and their conditions in
 * turn, so each level gets new objects down to the Conditional copies.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.ui
{
    /// <summary>
    /// Settings of a tree list view: its columns and the data source field that holds the item
    /// count.
    /// </summary>
    public class TreeListViewControlSettings : ControlSettings
    {
        public TreeListViewControlSettings()
            : base()
        {
            this.Columns = new List<TreeListViewColumn>();
        }

        /// <summary>
        /// Starts from the parameterless base constructor, so ControlSettings state is not taken
        /// from the source; a null Columns list on the source becomes an empty one.
        /// </summary>
        public TreeListViewControlSettings(TreeListViewControlSettings treeListViewControlSettings)
            : base()
        {
            this.ItemCountDataSourceField = treeListViewControlSettings.ItemCountDataSourceField;
            this.Columns = new List<TreeListViewColumn>();
            if (treeListViewControlSettings.Columns != null)
            {
                foreach (TreeListViewColumn column in treeListViewControlSettings.Columns)
                {
                    this.Columns.Add(new TreeListViewColumn(column));
                }
            }
        }

        public string ItemCountDataSourceField { get; set; }

        public List<TreeListViewColumn> Columns { get; set; }
    }
}
