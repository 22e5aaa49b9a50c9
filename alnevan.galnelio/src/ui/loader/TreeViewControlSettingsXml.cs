/*
 * XML names for tree view settings, their item-count data source field and their item id
 * attribute.
 */
namespace alnevan.galnelio.ui.loader
{
  public class TreeViewControlSettingsXml
  {
    public const string TreeViewSettings = "TreeViewSettings";
    public const string ItemCountDataSourceField = "ItemCountDataSourceField";
    public const string ItemIdAttribute = "ItemIdAttribute";
  }
}
