/*
 * Maps one value of a tree list view column to and from XML. The content is the value text and an
 * optional VisibleWhen condition list handled by ConditionalLoader.
 */
using System.Xml.Linq;
using alnevan.galnelio.condition.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.ui.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.loader
{
  public class TreeListViewColumnValueLoader : LoaderBase<TreeListViewColumnValue>
  {
    public TreeListViewColumnValueLoader() : base(TreeListViewColumnValueXml.ColumnValue, TreeListViewColumnValueXml.ColumnValues) { }
    
    /// <summary>
    /// Map a ColumnValue xml to a model instance
    /// </summary>
    /// <param name="treeListViewColumnValueXml">ColumnValue xml</param>
    /// <param name="treeListViewColumnValue">ColumnValue instance</param>
    protected override void createFromXml(XElement treeListViewColumnValueXml, TreeListViewColumnValue treeListViewColumnValue)
    {
      // Value is read as plain text, and VisibleWhen is the only other part of the element that is
      // read.
      treeListViewColumnValue.Value = treeListViewColumnValueXml.GetString(TreeListViewColumnValueXml.Value);

      // Without a VisibleWhen child, the model's VisibleWhen is left as constructed rather than
      // cleared.
      XElement supportedRowsXml = treeListViewColumnValueXml.Element(TreeListViewColumnValueXml.VisibleWhen);
      if (supportedRowsXml != null)
      {
        var loader = new ConditionalLoader();
        treeListViewColumnValue.VisibleWhen = loader.CreateListFromXml(supportedRowsXml);
      }
    }

    protected override void createXml(TreeListViewColumnValue treeListViewColumnValue, XElement treeListViewColumnValueXml)
    {
      treeListViewColumnValueXml.SetValue(TreeListViewColumnValueXml.Value, treeListViewColumnValue.Value);

      // Only a list with at least one condition produces a VisibleWhen element. With zero entries
      // the element is left out of the output.
      if (treeListViewColumnValue.VisibleWhen.Count > 0)
      {
        var loader = new ConditionalLoader();
        treeListViewColumnValueXml.Add(loader.CreateXmlFromList(treeListViewColumnValue.VisibleWhen, TreeListViewColumnValueXml.VisibleWhen));
      }
    }
  }
}
