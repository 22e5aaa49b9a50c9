/*
 * Reads and writes the reply to a batch start: a batch id, a chunk size, a maximum number of
 * concurrent uploads and a list of file ids. It is a standalone converter rather than a LoaderBase
 * subclass, so it names its own root element.
 */
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.common;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.service.loader
{
    public class StartBatchResultLoader
    {

        public StartBatchResult CreateFromXml(XElement resultXml)
        {
            StartBatchResult startBatchResult = new StartBatchResult();
            startBatchResult.BatchId = resultXml.GetString("BatchId");  
            startBatchResult.ChunkSize = resultXml.GetLong("ChunkSize");
            startBatchResult.MaxConcurrentUploads = resultXml.GetLong("MaxConcurrentUploads");

            XElement fileIdsXml = resultXml.Element("FileIds");
            if (fileIdsXml != null)
            {
                foreach(XElement fileIdXml in fileIdsXml.Elements("FileId"))
                {
                    // Value is the element's full text, and ids are added in document order.
                    startBatchResult.FileIds.Add(fileIdXml.Value);
                }
            }
            return startBatchResult;
        }  

        public XElement CreateXml(StartBatchResult startBatchResult)
        {
            XElement xml = new XElement("StartBatchResult");

            xml.SetValue("BatchId", startBatchResult.BatchId);
            xml.SetValue("ChunkSize", startBatchResult.ChunkSize, 0L);
            xml.SetValue("MaxConcurrentUploads", startBatchResult.MaxConcurrentUploads, 0L);
            
            // The FileIds element is written even when the list is empty, and that reads back as
            // no ids.
            XElement fileIdsXml = new XElement("FileIds");
            foreach(string fileId in startBatchResult.FileIds)
            {
                fileIdsXml.Add(new XElement("FileId", fileId));
            }
            xml.Add(fileIdsXml);

            return xml;
        }

    }
}
