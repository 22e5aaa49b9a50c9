/*
 * Data contract for the same four batch-start values. The setters are private, so after
 * construction the values change only through the class itself or a DataContract serializer, which
 * can set private DataMember properties.
 */
using System.Runtime.Serialization;


namespace alnevan.galnelio.file
{
    [DataContract]
    public class StartBatchSessionResponse
    {
        public StartBatchSessionResponse()
        {
        }

        /// <summary>
        /// Arguments come in a different order from the properties: chunk size and concurrency
        /// first, then batch id and file ids.
        /// </summary>
        public StartBatchSessionResponse(int chunkSize, int maxUploadConcurrent, string batchId, string[] fileIds)
        {
            this.ChunkSize = chunkSize;
            this.BatchId = batchId;
            this.FileIds = fileIds;
            this.MaxUploadConcurrent = maxUploadConcurrent;
        }

        [DataMember]
        public string BatchId { get; private set; }
        [DataMember]
        public int ChunkSize { get; private set; }
        [DataMember]
        public string[] FileIds { get; private set; }
        [DataMember]
        public int MaxUploadConcurrent { get; private set; }
    }
}
