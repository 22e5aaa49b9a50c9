/*
 * Element and value names shared by DataViewSettingsLoader and DataViewHeaderSettingsLoader, so
 * renaming a constant changes the saved format for both.
 */
namespace alnevan.galnelio.ui.loader
{
  public class DataViewSettingsXml
  {
    public const string DataViewSettings = "DataViewSettings";    
    public const string HeaderSettings = "HeaderSettings";
    public const string ShowHeader = "ShowHeader";
    public const string SearchAction = "SearchAction";
    public const string ShowSettingsConfig = "ShowSettingsConfig";
    public const string DataGridSettings = "DataGridSettings";    
    public const string AllowPrinting = "AllowPrinting";
    public const string AllowCharting = "AllowCharting";
  }
}
