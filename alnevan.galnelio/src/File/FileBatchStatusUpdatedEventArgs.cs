using System;

namespace alnevan.galnelio.file
{
    /// <summary>
    /// Status updated event arguments for file batches.
    /// </summary>
    public class FileBatchStatusUpdatedEventArgs : EventArgs
    {
        /// <summary>
        /// Status is the value reported at the time the event was raised.
        /// </summary>
        private FileBatch _batch;
        private FileBatchStatus _status;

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
        /// Gets or sets the status.
        /// </summary>
        /// <value>The status.</value>
        public FileBatchStatus Status
        {
            get { return _status; }
            set { _status = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FileBatchStatusUpdatedEventArgs"/> class.
        /// </summary>
        /// <param name="batch">The batch.</param>
        /// <param name="status">The status.</param>
        public FileBatchStatusUpdatedEventArgs(FileBatch batch, FileBatchStatus status)
        {
            // Handlers receive the live batch and can read current files or progress from it.
            Batch = batch;
            Status = status;
        }
    }
}
