/*
 * XML names for column values and their VisibleWhen conditions, used by both the column loader and
 * the column value loader.
 */
namespace alnevan.galnelio.ui.loader
{
  public class TreeListViewColumnValueXml
  {
    public const string ColumnValues = "ColumnValues";
    public const string ColumnValue = "ColumnValue";
    public const string Value = "Value";
    public const string VisibleWhen = "VisibleWhen";
  }
}
