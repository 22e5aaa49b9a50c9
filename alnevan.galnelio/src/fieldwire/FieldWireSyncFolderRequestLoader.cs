using System.Xml.Linq;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.fieldwire
{
    ///<summary>
    /// Object loaderFactory for FieldWireSyncFolderRequest
    ///</summary>
    public class FieldWireSyncFolderRequestLoader
    {
        ///<summary>
        ///Creates and returns a new FieldWireSyncFolderRequest
        ///</summary>
        ///<param name="fieldWireSyncFolderRequestXml">The Xml from which to create the new FieldWireSyncFolderRequest.</param>
        ///<returns>Return FieldWireSyncFolderRequest created from xml.</returns>
        public FieldWireSyncFolderRequest CreateFromXml(XElement fieldWireSyncFolderRequestXml)
        {
            // Both ids are read by attribute name; the element name itself is not checked here.
            long domainId = fieldWireSyncFolderRequestXml.GetLong("DomainId");
            long folderPartitionId = fieldWireSyncFolderRequestXml.GetLong("FolderPartitionId");

            FieldWireSyncFolderRequest fieldWireSyncFolderRequest = new FieldWireSyncFolderRequest
            {
                DomainId = domainId,
                FolderPartitionId = folderPartitionId
            };
            return fieldWireSyncFolderRequest;
        }

        ///<summary>
        /// Takes the given FieldWireSyncFolderRequest and returns the Xml representing it.
        ///</summary>
        ///<param name="fieldWireSyncFolderRequest">FieldWireSyncFolderRequest to be represented in xml.</param>
        ///<returns>Returns the xml which represents the given FieldWireSyncFolderRequest.</returns>
        public XElement CreateXml(FieldWireSyncFolderRequest fieldWireSyncFolderRequest)
        {
            // The element name must stay "FieldWireSyncFolderRequest" for readers that look up
            // this request by name.
            XElement fieldWireSyncFolderRequestXml = new XElement("FieldWireSyncFolderRequest");
            fieldWireSyncFolderRequestXml.SetAttributeValue("DomainId", fieldWireSyncFolderRequest.DomainId);
            // Both ids are value types, so both attributes are always written, even when zero.
            fieldWireSyncFolderRequestXml.SetAttributeValue("FolderPartitionId", fieldWireSyncFolderRequest.FolderPartitionId);
            return fieldWireSyncFolderRequestXml;
        }

    }
}
