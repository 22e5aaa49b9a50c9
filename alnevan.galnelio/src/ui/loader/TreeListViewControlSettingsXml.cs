/*
 * XML names for tree list view settings and their item-count data source field.
 */
namespace alnevan.galnelio.ui.loader
{
  public class TreeListViewControlSettingsXml
  {
    public const string TreeListViewSettings = "TreeListViewSettings";
    public const string ItemCountDataSourceField = "ItemCountDataSourceField";
  }
}
