using System;
using System.IO;
using System.Runtime.Serialization;

namespace alnevan.galnelio.file
{
    /// <summary>
    /// Serialized through WCF data contracts. Carries either a caller-owned stream or one built
    /// from a byte array.
    /// </summary>
    [DataContract]
    public class CreateBatchFile
    {
        /// <summary>
        /// Gets the data.
        /// </summary>
        /// <value>The data.</value>
        [DataMember]
        public Stream DataStream
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether [dispose stream].
        /// </summary>
        /// <value><c>true</c> if [dispose stream]; otherwise, <c>false</c>.</value>
        [DataMember]
        public bool DisposeStream
        {
            get;
            private set;
        }

        /// <summary>
        /// Data bytes representing a thumbnail preview for file. Only utilized for PDF files.
        /// </summary>
        /// <value>The preview.</value>
        [DataMember]
        public byte[] Preview { get; private set; }

        /// <summary>
        /// Gets or sets the file name.
        /// </summary>
        /// <value>The file name.</value>
        [DataMember] public String Name { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="CreateBatchFile"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="data">The data.</param>
        /// <param name="preview">The preview.</param>
        public CreateBatchFile(String name, byte[] data, byte[] preview)
            : this(name, new MemoryStream(data), true, preview)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CreateBatchFile"/> class.
        /// </summary>
        /// <param name="name">Name of the file.</param>
        /// <param name="dataStream">The data stream.</param>
        /// <param name="disposeStream">if set to <c>true</c> [dispose stream].</param>
        /// <param name="preview">The preview.</param>
        public CreateBatchFile(String name, Stream dataStream, bool disposeStream, byte[] preview)
        {
            // The stream is stored as given, not copied. DisposeStream records whether this
            // object's consumer may dispose it once the upload is finished.
            DataStream = dataStream;
            DisposeStream = disposeStream;
            Name = name;
            // Preview may be null; it is stored by reference, so later changes to the caller's
            // array are visible here.
            Preview = preview;
        }
    }
}
