/*
 * Converts PlanGridSettings to and from a flat XML element that has one attribute for each
 * property. CreateFromXml reads every value through the GetLong, GetString, GetDateTime and
 * GetBool helpers from the utility namespace and builds a new settings object. CreateXml writes
 * every property with SetAttributeValue under the same attribute name, so the two methods
 * round-trip by attribute name alone. CreateFromXml does not check the element's own name, so it
 * reads any element that carries these attributes.
 */
using System.Xml.Linq;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.plangrid
{
  /// <summary>
  /// Creates and converts <see cref="alnevan.galnelio.plangrid.PlanGridSettings" /> to and from its XML owner.
  /// </summary>
  public class PlanGridSettingsLoader
  {
    /// <summary>
    /// Create <see cref="alnevan.galnelio.plangrid.PlanGridSettings" /> from an XML owner.
    /// </summary>
    /// <param name="planGridSettingsXml">XML owner to create from</param>
    /// <returns>Created <see cref="alnevan.galnelio.plangrid.PlanGridSettings" /></returns>
    public PlanGridSettings CreateFromXml(XElement planGridSettingsXml)
    {
      long folderPartitionId = planGridSettingsXml.GetLong("FolderPartitionId");
      long planGridSyncAccountId = planGridSettingsXml.GetLong("PlanGridSyncAccountId");
      string planGridSyncAccountLabel = planGridSettingsXml.GetString("PlanGridSyncAccountLabel");
      string planGridSyncAccountKey = planGridSettingsXml.GetString("PlanGridSyncAccountKey");
      // These attribute names must match the ones CreateXml writes. Renaming only one side breaks
      // the round trip for that property.
      var lastSyncDateTime = planGridSettingsXml.GetDateTime("LastSyncDateTime");
      var syncWithPlanGrid = planGridSettingsXml.GetBool("SyncWithPlanGrid");
      var isPlanGridInstalled = planGridSettingsXml.GetBool("IsPlanGridInstalled");

      return new PlanGridSettings
          {
            FolderPartitionId = folderPartitionId,
            PlanGridSyncAccountId = planGridSyncAccountId,
            PlanGridSyncAccountKey = planGridSyncAccountKey,
            PlanGridSyncAccountLabel = planGridSyncAccountLabel,
            LastSyncDateTime = lastSyncDateTime,
            IsPlanGridInstalled = isPlanGridInstalled,
            SyncWithPlanGrid = syncWithPlanGrid,
          };
    }

    /// <summary>
    /// Create an XML owner from its <see cref="alnevan.galnelio.plangrid.PlanGridSettings" />.
    /// </summary>
    /// <returns>Created XML owner</returns>
    public XElement CreateXml(PlanGridSettings planGridSettings)
    {
      var planGridSettingsXml = new XElement("PlanGridSettings");
      // SetAttributeValue removes the attribute when given null, so a null key or label is left
      // out of the XML rather than written as empty.
      planGridSettingsXml.SetAttributeValue("FolderPartitionId", planGridSettings.FolderPartitionId);
      // XAttribute formats a DateTime with XmlConvert in its round-trip ISO 8601 form, not in the
      // current culture's format.
      planGridSettingsXml.SetAttributeValue("LastSyncDateTime", planGridSettings.LastSyncDateTime);
      planGridSettingsXml.SetAttributeValue("PlanGridSyncAccountId", planGridSettings.PlanGridSyncAccountId);
      planGridSettingsXml.SetAttributeValue("PlanGridSyncAccountKey", planGridSettings.PlanGridSyncAccountKey);
      planGridSettingsXml.SetAttributeValue("PlanGridSyncAccountLabel", planGridSettings.PlanGridSyncAccountLabel);
      // XAttribute writes bool values through XmlConvert as lowercase true or false.
      planGridSettingsXml.SetAttributeValue("SyncWithPlanGrid", planGridSettings.SyncWithPlanGrid);
      planGridSettingsXml.SetAttributeValue("IsPlanGridInstalled", planGridSettings.IsPlanGridInstalled);
      return planGridSettingsXml;
    }
  }
}
