/*
 * Result of starting a batch: batch id, file ids, chunk size and upload concurrency limit.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.service
{
    public class StartBatchResult
    {
        public long ChunkSize { get; set; }
        public string BatchId { get; set; }
        public List<string> FileIds { get; set; }
        public long MaxConcurrentUploads { get; set; }

        public StartBatchResult()
        {
            // FileIds starts as an empty list, so a new result has zero files rather than null.
            FileIds = new List<string>();
        }
    }
}
