using System;

namespace alnevan.galnelio.file
{
    /// <summary>
    /// Arguments for upload file status updates.
    /// </summary>
    public class FileBatchFileStatusUpdatedEventArgs : EventArgs
    {
        /// <summary>
        /// Status is a snapshot of the reported transition and may differ from File.Status if the
        /// file changes later.
        /// </summary>
        private FileBatch _batch;
        private FileBatchFile _file;
        private FileBatchFileStatus _status;

        /// <summary>
        /// Gets or sets the batch.
        /// </summary>
        /// <value>The batch.</value>
        public FileBatch Batch
        {
            get { return _batch; }
            set { _batch = value; }
        }

        /// <summary>
        /// Gets or sets the file.
        /// </summary>
        /// <value>The file.</value>
        public FileBatchFile File
        {
            get { return _file; }
            set { _file = value; }
        }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        /// <value>The status.</value>
        public FileBatchFileStatus Status
        {
            get { return _status; }
            set { _status = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FileBatchFileStatusUpdatedEventArgs"/> class.
        /// </summary>
        /// <param name="batch">The batch.</param>
        /// <param name="file">The file.</param>
        /// <param name="status">The status.</param>
        public FileBatchFileStatusUpdatedEventArgs(FileBatch batch, FileBatchFile file, FileBatchFileStatus status)
        {
            // Batch and file are kept by reference, so handlers see their current state, not a
            // copy.
            Batch = batch;
            File = file;
            Status = status;
        }
    }
}
