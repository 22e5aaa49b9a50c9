/*
 * Converts one tree list view column between the model and XML. Label, value, width and field data
 * type are simple values, and a ColumnValues element holds one TreeListViewColumnValue per
 * ColumnValue child. Reading applies defaults for width and data type, while writing always emits
 * all four values.
 */
using System;
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.ui.loader;
using alnevan.galnelio.entity;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.loader
{
  public class TreeListViewColumnLoader : LoaderBase<TreeListViewColumn>
  {
    public TreeListViewColumnLoader() : base(TreeListViewColumnXml.Column, TreeListViewColumnXml.Columns) { }
    
    /// <summary>
    /// Map the xml to column
    /// </summary>
    /// <param name="treeListViewColumnXml">Column xml</param>
    /// <param name="treeListViewColumn">Column instance</param>
    protected override void createFromXml(XElement treeListViewColumnXml, TreeListViewColumn treeListViewColumn)
    {
      treeListViewColumn.Label = treeListViewColumnXml.GetString(TreeListViewColumnXml.Label);
      treeListViewColumn.Value = treeListViewColumnXml.GetString(TreeListViewColumnXml.Value);
      // Only a null result takes DefaultWidth ("*"). An empty Width string is kept as it is.
      treeListViewColumn.Width = treeListViewColumnXml.GetString(TreeListViewColumnXml.Width) ?? TreeListViewColumnXml.DefaultWidth;
      // This is set before parsing, so a missing, empty or unrecognised FieldDataType leaves
      // Default. For example, "Foo" fails TryParse and the column stays Default.
      treeListViewColumn.FieldDataType = EntityAttributeDataType.Default;
      string fieldDataType = treeListViewColumnXml.GetString(TreeListViewColumnXml.FieldDataType);
      if (!string.IsNullOrEmpty(fieldDataType))
      {
        EntityAttributeDataType entityAttributeDataType;
        // Enum.TryParse as called here is case-sensitive and also accepts numeric text, so "3"
        // succeeds even if no member has that value.
        if (Enum.TryParse(fieldDataType, out entityAttributeDataType))
        {
          treeListViewColumn.FieldDataType = entityAttributeDataType;
        }
      }
      
      XElement columnValuesXml = treeListViewColumnXml.Element(TreeListViewColumnValueXml.ColumnValues);
      if (columnValuesXml != null)
      {
        var loader = new TreeListViewColumnValueLoader();

        // Each value is appended to the existing Values list in document order.
        foreach (XElement xml in columnValuesXml.Elements(TreeListViewColumnValueXml.ColumnValue))
        {
          TreeListViewColumnValue value = loader.CreateFromXml(xml);
          treeListViewColumn.Values.Add(value);
        }
      }
    }

    protected override void createXml(TreeListViewColumn treeListViewColumn, XElement treeListViewColumnXml)
    {
      treeListViewColumnXml.SetValue(TreeListViewColumnXml.Label, treeListViewColumn.Label);
      treeListViewColumnXml.SetValue(TreeListViewColumnXml.Value, treeListViewColumn.Value);
      treeListViewColumnXml.SetValue(TreeListViewColumnXml.Width, treeListViewColumn.Width);
      treeListViewColumnXml.SetValue(TreeListViewColumnXml.FieldDataType, treeListViewColumn.FieldDataType.ToString());

      // A non-null Values list writes a ColumnValues element even when it has no entries.
      if (treeListViewColumn.Values != null)
      {
        var loader = new TreeListViewColumnValueLoader();
        var valuesXml = new XElement(TreeListViewColumnValueXml.ColumnValues);

        foreach (TreeListViewColumnValue value in treeListViewColumn.Values)
        {
          XElement xml = loader.CreateXml(value);
          valuesXml.Add(xml);
        }

        treeListViewColumnXml.Add(valuesXml);
      }
    }
  }
}
