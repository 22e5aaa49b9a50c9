/*
 * Holds the outcome of starting a batch: the batch id, the chunk size, the file ids and the
 * maximum concurrent upload count. Chunk size and concurrency are 64-bit here, while
 * StartBatchSessionResponse carries them as int.
 */
using System;

namespace alnevan.galnelio.File
{
    public class StartBatchResult
    {
        private String _batchId;
        private Int64 _chunkSize;
        private String[] _fileIds;
        private Int64 _maxUploadConcurrent;

        public String BatchId
        {
            get { return _batchId; }
            set { _batchId = value; }
        }

        public Int64 ChunkSize
        {
            get { return _chunkSize; }
            set { _chunkSize = value; }
        }

        public String[] FileIds
        {
            get { return _fileIds; }
            set { _fileIds = value; }
        }

        public Int64 MaxUploadConcurrent
        {
            get { return _maxUploadConcurrent; }
            set { _maxUploadConcurrent = value; }
        }

    }
}
