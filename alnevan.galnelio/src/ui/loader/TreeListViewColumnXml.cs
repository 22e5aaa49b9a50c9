/*
 * XML names for tree list view columns, plus the default column width.
 */
namespace alnevan.galnelio.ui.loader
{
  /// <summary>
  /// Column xml constants
  /// </summary>
  public class TreeListViewColumnXml
  {
    public const string Columns = "Columns";
    public const string Column = "Column";
    public const string Label = "Label";
    public const string Value = "Value";
    public const string Width = "Width";
    /// <summary>
    /// This width is used when a column's Width is null, and the loader applies it only on read.
    /// </summary>
    public const string DefaultWidth="*";
    public const string FieldDataType = "FieldDataType";
  }
}
