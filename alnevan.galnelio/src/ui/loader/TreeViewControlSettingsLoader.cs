/*
 * Maps tree view settings to and from XML as two string values: the item-count data source field
 * and the item id attribute. There is no nested content, so reading and writing mirror each other
 * directly.
 */
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.ui.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.loader
{
  public class TreeViewControlSettingsLoader : LoaderBase<TreeViewControlSettings>
  {
    /// <summary>
    /// The element name and the list name are the same settings name.
    /// </summary>
    public TreeViewControlSettingsLoader() : base(
      TreeViewControlSettingsXml.TreeViewSettings, TreeViewControlSettingsXml.TreeViewSettings) { }

    /// <summary>
    /// Map the xml to tree view settings
    /// </summary>
    /// <param name="treeViewControlSettingsXml">TreeViewControlSettings xml</param>
    /// <param name="treeViewControlSettings">TreeViewControlSettings instance</param>
    protected override void createFromXml(XElement treeViewControlSettingsXml, TreeViewControlSettings treeViewControlSettings)
    {
         // Both values come straight from GetString with no default applied here.
         treeViewControlSettings.ItemCountDataSourceField = treeViewControlSettingsXml.GetString(TreeViewControlSettingsXml.ItemCountDataSourceField);
         treeViewControlSettings.ItemIdAttribute = treeViewControlSettingsXml.GetString(TreeViewControlSettingsXml.ItemIdAttribute);
    }

    protected override void createXml(TreeViewControlSettings treeViewControlSettings, XElement treeViewControlSettingsXml)
    {
        treeViewControlSettingsXml.SetValue(TreeViewControlSettingsXml.ItemCountDataSourceField, treeViewControlSettings.ItemCountDataSourceField);
        treeViewControlSettingsXml.SetValue(TreeViewControlSettingsXml.ItemIdAttribute, treeViewControlSettings.ItemIdAttribute);
    }
  }
}
