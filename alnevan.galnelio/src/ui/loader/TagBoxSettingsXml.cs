/*
 * Holds the XML names that TagBoxSettingsLoader reads and writes for tag box settings.
 */
namespace alnevan.galnelio.ui.loader
{
  public class TagBoxSettingsXml
  {
    public const string AllowUnresolved = "AllowUnresolved";
    public const string DisplayWarningOnNoEmailExists = "DisplayWarningOnNoEmailExists";
    public const string FilterParameter = "FilterParameter";
    public const string LabelAttributeName = "LabelAttributeName";
    /// <summary>
    /// The loader uses this both as the settings element name and as the list name.
    /// </summary>
    public const string TagBoxSettings = "TagBoxSettings";
    public const string UnresolvedEntity = "UnresolvedEntity";
    public const string ValueAttribute = "ValueAttribute";    
    public const string CheckParticipantEmail = "CheckParticipantEmail";
  }
}
