using System;
using System.IO;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.file
{
    /// <summary>
    /// Upload file presentation object. Initially created with a batch of <see cref="FileBatch"/>.
    /// </summary>
    public class FileBatchFile : IBatchFileProcess
    {
        /// <summary>
        /// Wrapping the data in a CRC stream lets every read update a running checksum that is sent
        /// with each chunk.
        /// </summary>
        private CrcStream _fileDataStream;

        /// <summary>
        /// CRC checksum of the data read so far from the file data stream.
        /// </summary>
        public uint Checksum
        {
            get
            {
                // Reflects only bytes read so far; after one chunk it is the CRC of that chunk and
                // all earlier ones.
                return _fileDataStream.ReadCrc;
            }
        }

        /// <summary>
        /// Size of entire data buffer attached to file. This data points to stream or buffer that is continually
        /// uploaded against the FileChunkUploadRequest.
        /// </summary>
        public long Size { get; private set; }

        /// <summary>
        /// Gets or sets the data stream.
        /// </summary>
        /// <value>The data stream.</value>
        public Stream FileDataStream
        {
            get { return _fileDataStream; }
            set
            {
                if (value == null)
                {
                    _fileDataStream = null;
                }
                else
                {
                    // Each assignment wraps the stream anew, so the checksum starts over rather
                    // than continuing from a previous wrapper.
                    _fileDataStream = new CrcStream(value, true);
                }

                // Size is taken only from the first non-empty stream assigned; clearing the stream
                // later keeps the known size for progress totals.
                if (Size == 0)
                {
                    Size = value != null ? value.Length : 0;
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FileBatchFile"/> class.
        /// </summary>
        /// <param name="fileName">File name associated with the batch file object. This name should include an extension suffix.</param>
        /// <param name="fileDataStream">File data stream initialized with the file data contents to be uploaded.</param>
        /// <param name="batchId">The batch identifier.</param>
        /// <param name="id">The identifier.</param>
        /// <param name="disposeStream">if set to <c>true</c> [dispose stream].</param>
        /// <param name="preview">The preview.</param>
        public FileBatchFile(string fileName, Stream fileDataStream, string batchId, string id, bool disposeStream, byte[] preview = null)
        {
            FileName = fileName;
            FileDataStream = fileDataStream;
            // Rewinding requires a seekable stream; a null stream throws here.
            FileDataStream.Position = 0;
            BatchId = batchId;
            Id = id;
            Status = FileBatchFileStatus.New;
            DisposeStream = disposeStream;
            Preview = preview;
        }

        /// <summary>
        /// Leaves Status at its default value and no stream; callers must fill the fields before
        /// upload.
        /// </summary>
        public FileBatchFile()
        {
        }

        /// <summary>
        /// Gets or sets the name of the file.
        /// </summary>
        /// <value>The name of the file.</value>
        public String FileName { get; set; }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        /// <value>The status.</value>
        public FileBatchFileStatus Status { get; set; }

        /// <summary>
        /// Gets or sets the bytes uploaded.
        /// </summary>
        /// <value>The bytes uploaded.</value>
        public long BytesUploaded { get; set; }

        /// <summary>
        /// Gets or sets the batch identifier.
        /// </summary>
        /// <value>The batch identifier.</value>
        public String BatchId { get; set; }

        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        public String Id { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [dispose stream].
        /// </summary>
        /// <value><c>true</c> if [dispose stream]; otherwise, <c>false</c>.</value>
        public Boolean DisposeStream { get; set; }

        /// <summary>
        /// Gets or sets the percent uploaded.
        /// </summary>
        /// <value>The percent uploaded.</value>
        public float PercentUploaded { get; set; }

        /// <summary>
        /// Data bytes representing a thumbnail preview for file. Only utilized for PDF files.
        /// </summary>
        /// <value>The preview.</value>
        public byte[] Preview { get; private set; }
    }
}
