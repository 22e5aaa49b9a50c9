namespace alnevan.galnelio.ui
{
    /// <summary>
    /// Settings of a tree view: the data source field that holds the item count and the
    /// attribute that identifies an item.
    /// </summary>
    public class TreeViewControlSettings : ControlSettings
    {
        public TreeViewControlSettings()
            : base()
        {
        }

        public TreeViewControlSettings(TreeViewControlSettings treeViewControlSettings)
            : base()
        {
            this.ItemCountDataSourceField = treeViewControlSettings.ItemCountDataSourceField;
            this.ItemIdAttribute = treeViewControlSettings.ItemIdAttribute;
        }

        public string ItemCountDataSourceField { get; set; }

        public string ItemIdAttribute { get; set; }
    }
}
