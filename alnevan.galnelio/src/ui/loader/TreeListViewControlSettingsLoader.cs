/*
 * Reads and writes tree list view settings. The content is an item-count data source field and the
 * column list, and the columns are delegated to TreeListViewColumnLoader as a Columns element.
 */
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.ui.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.loader
{
  public class TreeListViewControlSettingsLoader : LoaderBase<TreeListViewControlSettings>
  {
    /// <summary>
    /// The settings name serves as both the element name and the list name.
    /// </summary>
    public TreeListViewControlSettingsLoader() : base(
      TreeListViewControlSettingsXml.TreeListViewSettings, TreeListViewControlSettingsXml.TreeListViewSettings) { }

    /// <summary>
    /// Map the xml to tree list view settings
    /// </summary>
    /// <param name="treeListViewControlSettingsXml">TreeListViewControlSettings xml</param>
    /// <param name="treeListViewControlSettings">TreeListViewControlSettings instance</param>
    protected override void createFromXml(XElement treeListViewControlSettingsXml, TreeListViewControlSettings treeListViewControlSettings)
    {
      treeListViewControlSettings.ItemCountDataSourceField = 
          treeListViewControlSettingsXml.GetString(TreeListViewControlSettingsXml.ItemCountDataSourceField);

      XElement columnsXml = treeListViewControlSettingsXml.Element(TreeListViewColumnXml.Columns);
      if (columnsXml != null)
      {
        var loader = new TreeListViewColumnLoader();
        // Columns is replaced with a new list only when a Columns element exists. Otherwise the
        // model keeps whatever Columns it already had.
        treeListViewControlSettings.Columns = loader.CreateListFromXml(columnsXml).ToList();
      }
    }

    protected override void createXml(TreeListViewControlSettings treeListViewControlSettings, XElement treeListViewControlSettingsXml)
    {
      treeListViewControlSettingsXml.SetValue(TreeListViewControlSettingsXml.ItemCountDataSourceField,
        treeListViewControlSettings.ItemCountDataSourceField);

      var loader = new TreeListViewColumnLoader();
      // CreateListXml is called without an explicit element name. The read side looks for
      // TreeListViewColumnXml.Columns, which is the list name the column loader is constructed
      // with.
      treeListViewControlSettingsXml.Add(loader.CreateListXml(treeListViewControlSettings.Columns));
    }
  }
}
