using System.Xml.Linq;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.plangrid
{
  /// <summary>
  /// Creates and converts <see cref="alnevan.galnelio.plangrid.PlanGridSyncFolderRequest" /> to and from its XML owner.
  /// </summary>
  public class PlanGridSyncFolderRequestLoader
  {
    /// <summary>
    /// Create <see cref="alnevan.galnelio.plangrid.PlanGridSyncFolderRequest" /> from an XML owner.
    /// </summary>
    /// <param name="planGridSyncFolderRequestXml">XML owner to create from</param>
    /// <returns>Created <see cref="alnevan.galnelio.plangrid.PlanGridSyncFolderRequest" /></returns>
    public PlanGridSyncFolderRequest CreateFromXml(XElement planGridSyncFolderRequestXml)
    {
      // Attribute names here must match those written by CreateXml below.
      long domainId = planGridSyncFolderRequestXml.GetLong("DomainId");
      long folderPartitionId = planGridSyncFolderRequestXml.GetLong("FolderPartitionId");

      return new PlanGridSyncFolderRequest
      {
        DomainId = domainId,
        FolderPartitionId = folderPartitionId,
      };
    }

    /// <summary>
    /// Create an XML owner from its <see cref="alnevan.galnelio.plangrid.PlanGridSyncFolderRequest" />.
    /// </summary>
    /// <returns>Created XML owner</returns>
    public XElement CreateXml(PlanGridSyncFolderRequest planGridSyncFolderRequest)
    {
      // Both ids are written as attributes named like the fields, as CreateFromXml reads them.
      var planGridSyncFolderRequestXml = new XElement("PlanGridSyncFolderRequest");
      planGridSyncFolderRequestXml.SetAttributeValue("DomainId", planGridSyncFolderRequest.DomainId);
      planGridSyncFolderRequestXml.SetAttributeValue("FolderPartitionId", planGridSyncFolderRequest.FolderPartitionId);
      return planGridSyncFolderRequestXml;
    }
  }
}
