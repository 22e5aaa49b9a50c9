using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using alnevan.galnelio.common;
using alnevan.galnelio.message;
using alnevan.galnelio.service;

namespace alnevan.galnelio.file
{
    /// <summary>
    /// Abstraction of a group of files that are uploaded in a batch group.
    /// </summary>
    public class FileBatch
    {
        /// <summary>
        /// Guards the file list and the selection of the next file, so concurrent uploader threads
        /// never claim the same New file.
        /// </summary>
        private readonly object _syncLock = new object();

        /// <summary>
        /// Moves Pending to Uploading in StartUploads, then to Complete or Cancelled. Read and
        /// written outside the lock.
        /// </summary>
        private FileBatchStatus _status;

        /// <summary>
        /// Event is raised when the status of an individual file (<see cref="FileBatchFile"/>) is 
        /// modified upon completion. This allows the sender to correlate all completed uploads and track
        /// overall progress, as well as responding to completed or failures within a particular file
        /// upload. See <see cref="FileBatchFileStatusUpdatedEventArgs"/> for more information.
        /// </summary>
        public event EventHandler<FileBatchFileStatusUpdatedEventArgs> FileStatusUpdated = (a, b) => { };

        /// <summary>
        /// Event is raised when a file batch (<see cref="FileBatch"/>) has been completed. This is 
        /// determined by all individual files (<see cref="FileBatchFile"/>) uploads have been serviced 
        /// and the status has been validated for the batch as complete.
        /// </summary>
        public event EventHandler<FileBatchStatusUpdatedEventArgs> BatchStatusUpdated = (a, b) => { };

        private readonly List<FileBatchFile> _files;
        private readonly String _batchId;
        private long _chunkSize;
        private long _maxConcurrentUploads;

        /// <summary>
        /// Gets the uploaded files.
        /// </summary>
        /// <value>The uploaded files.</value>
        public IEnumerable<FileBatchFile> UploadedFiles => _files.Where(fileBatchFile => fileBatchFile.Status == FileBatchFileStatus.Uploaded);

        /// <summary>
        /// Gets the pending uploads.
        /// </summary>
        /// <value>The pending uploads.</value>
        public IEnumerable<FileBatchFile> PendingUploads => _files.Where(fileBatchFile => fileBatchFile.Status == FileBatchFileStatus.New);

        /// <summary>
        /// Gets all files.
        /// </summary>
        /// <value>All files.</value>
        public IEnumerable<FileBatchFile> AllFiles => _files;

        /// <summary>
        /// Gets the percent uploaded.
        /// </summary>
        /// <value>The percent uploaded.</value>
        public float PercentUploaded
        {
            // Byte-weighted progress across all files. For example, files of 100 and 300 bytes
            // with 50 and 300 uploaded give 350 / 400 = 0.875.
            get
            {
                long totalSizeBytes = 0L;
                long totalBytesUploaded = 0L;
                foreach (FileBatchFile file in AllFiles)
                {
                    totalSizeBytes += file.Size;
                    totalBytesUploaded += file.BytesUploaded;
                }

                // An empty batch, or one whose files are all zero length, counts as fully uploaded
                // rather than dividing by zero.
                if (totalSizeBytes == 0L)
                {
                    return 1f;
                }

                return totalBytesUploaded / (float)totalSizeBytes;
            }
        }

        /// <summary>
        /// Gets the batch identifier.
        /// </summary>
        /// <value>The batch identifier.</value>
        public String BatchId => _batchId;

        /// <summary>
        /// Gets the service settings.
        /// </summary>
        /// <value>The service settings.</value>
        public ServiceSettings ServiceSettings { get; protected set; }

        /// <summary>
        /// Gets the size of the chunk.
        /// </summary>
        /// <value>The size of the chunk.</value>
        public long ChunkSize => _chunkSize;

        /// <summary>
        /// Gets or sets the user state.
        /// </summary>
        /// <value>The user state.</value>
        public Object UserState { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="FileBatch"/> class.
        /// </summary>
        /// <param name="batchId">The batch identifier.</param>
        /// <param name="serviceSettings">The service settings.</param>
        /// <param name="chunkSize">Size of the chunk.</param>
        /// <param name="maxConcurrentUploads">The maximum concurrent uploads.</param>
        /// <param name="files">The files.</param>
        public FileBatch(String batchId, ServiceSettings serviceSettings, long chunkSize,
            long maxConcurrentUploads, IEnumerable<FileBatchFile> files)
        {
            // Copies the caller's sequence so later changes to it do not alter the batch.
            _files = new List<FileBatchFile>();
            _files.AddRange(files);
            _batchId = batchId;
            ServiceSettings = serviceSettings;
            _chunkSize = chunkSize;
            _maxConcurrentUploads = maxConcurrentUploads;
            _status = FileBatchStatus.Pending;

            _status = FileBatchStatus.Pending;
        }

        /// <summary>
        /// Gets the status.
        /// </summary>
        /// <returns>FileBatchStatus.</returns>
        public FileBatchStatus GetStatus()
        {
            return _status;
        }

        /// <summary>
        /// Instantiates the file uploaders and starts an async thread per concurrent uploader instance.
        /// </summary>
        public void StartUploads()
        {
            // Only a Pending batch starts, so a second call does nothing and cannot launch extra
            // uploaders.
            if (_status == FileBatchStatus.Pending)
            {
                _status = FileBatchStatus.Uploading;

                // determine threading strategy and execute file uploads
                if (ServiceSettings.Threading == ThreadingType.Synchronous)
                {
                    // execute serial file chunk uploads against file system bound services
                    FileBatchFileUploader fileBatchFileUploader = new FileBatchFileUploader(this);
                    // Synchronous mode runs one uploader on the calling thread and returns only
                    // after every file has been processed or one stops the loop.
                    fileBatchFileUploader.Run(null);
                }
                else
                {
                    // execute the appropriate number of concurrent asynchronous threads for file chunk uploads
                    for (int i = 0; i < _maxConcurrentUploads; i++)
                    {
                        // initialize threaded uploaders and start threads
                        ThreadPool.QueueUserWorkItem(new FileBatchFileUploader(this).Run);
                    }
                }
            }
        }

        /// <summary>
        /// Sets the file errored.
        /// </summary>
        /// <param name="file">The file.</param>
        /// <param name="status">The status.</param>
        internal void setFileErrored(FileBatchFile file, FileBatchFileStatus status = FileBatchFileStatus.Errored)
        {
            // An errored file ends its upload; once no file is left to upload, checkBatchComplete
            // ends the batch in Error.
            file.Status = status;
            FileStatusUpdated(this, new FileBatchFileStatusUpdatedEventArgs(this, file, status));
            // update the status and send the update event
            if (_status == FileBatchStatus.Uploading)
            {
                checkBatchComplete();
            }
        }

        /// <summary>
        /// Sets the file uploading.
        /// </summary>
        /// <param name="file">The file.</param>
        /// <param name="percentUploaded">The percent uploaded.</param>
        /// <param name="bytesUploaded">The bytes uploaded.</param>
        internal void setFileUploading(FileBatchFile file, float percentUploaded, long bytesUploaded)
        {
            // update the status and send the update event
            file.PercentUploaded = percentUploaded;
            // Only progress fields change here; Status stays Uploading so the file is not selected
            // again.
            file.BytesUploaded = bytesUploaded;

            FileStatusUpdated(this, new FileBatchFileStatusUpdatedEventArgs(this, file, FileBatchFileStatus.Uploading));
        }

        /// <summary>
        /// Sets the file uploaded.
        /// </summary>
        /// <param name="file">The file.</param>
        internal void setFileUploaded(FileBatchFile file)
        {
            // update the status and send the update event
            file.Status = FileBatchFileStatus.Uploaded;
            FileStatusUpdated(this, new FileBatchFileStatusUpdatedEventArgs(this, file, FileBatchFileStatus.Uploaded));

            // release the stream and dispose if needed
            if (file.DisposeStream && file.FileDataStream != null)
            {
                file.FileDataStream.Dispose();
                file.FileDataStream = null;
            }

            // Completion is checked only while uploading, so a file finishing after CancelBatch
            // does not flip a Cancelled batch to Complete.
            if (_status == FileBatchStatus.Uploading)
            {
                checkBatchComplete();
            }
        }

        /// <summary>
        /// Checks if the batch uploads are all completed.
        /// </summary>
        private void checkBatchComplete()
        {
            // Once no file is New, Uploading or Cancel, the batch is Complete when every file is
            // Uploaded, and Error when a cancelled, errored or virus file is among them.
            if (GetPendingFileCount() == 0)
            {
                _status = GetFailedFileCount() == 0 ? FileBatchStatus.Complete : FileBatchStatus.Error;
                BatchStatusUpdated(this, new FileBatchStatusUpdatedEventArgs(this, _status));
            }
        }

        /// <summary>
        /// Gets the pending file count.
        /// </summary>
        /// <returns>System.Int64.</returns>
        private long GetPendingFileCount()
        {
            long pendingFileCount;
            lock (_syncLock)
            {
                // Counted under the lock because uploader threads change statuses and RemoveFile
                // changes the list concurrently.
                pendingFileCount = _files.Count(f => f.Status == FileBatchFileStatus.New
                                                     || f.Status == FileBatchFileStatus.Uploading
                                                     || f.Status == FileBatchFileStatus.Cancel);
            }

            return pendingFileCount;
        }

        /// <summary>
        /// Gets the count of files that ended without being uploaded.
        /// </summary>
        /// <returns>System.Int64.</returns>
        private long GetFailedFileCount()
        {
            lock (_syncLock)
            {
                return _files.Count(f => f.Status == FileBatchFileStatus.Cancelled
                                         || f.Status == FileBatchFileStatus.Errored
                                         || f.Status == FileBatchFileStatus.Virus);
            }
        }

        /// <summary>
        /// Determines the next file to be uploaded against the server.
        /// </summary>
        /// <returns>FileBatchFile.</returns>
        internal FileBatchFile prepareNextFileToUpload()
        {
            lock (_syncLock)
            {
                // find the next file to upload
                FileBatchFile fileToUpload = _files
                    .Where(f => f.Status == FileBatchFileStatus.New)
                    .FirstOrDefault();

                // mark the file as the one to upload
                if (fileToUpload != null)
                {
                    // Status is switched inside the lock so the next caller skips this file;
                    // without it two threads could upload the same file.
                    fileToUpload.Status = FileBatchFileStatus.Uploading;

                    return fileToUpload;
                }
            }

            // Null tells the uploader loop there is nothing left to take.
            return null;
        }

        /// <summary>
        /// Sets the file cancelled.
        /// </summary>
        /// <param name="file">The file.</param>
        internal void setFileCancelled(FileBatchFile file)
        {
            file.Status = FileBatchFileStatus.Cancelled;
            // Cancelled files report full progress so per-file progress displays can treat them as
            // finished.
            file.PercentUploaded = 1;
            // update the status and send the update event
            FileStatusUpdated(this, new FileBatchFileStatusUpdatedEventArgs(this, file, FileBatchFileStatus.Cancelled));

            // release the stream and dispose if needed
            if (file.DisposeStream)
            {
                file.FileDataStream.Dispose();
                file.FileDataStream = null;
            }

            // A cancelled file ends the batch once no other file is left to upload.
            if (_status == FileBatchStatus.Uploading)
            {
                checkBatchComplete();
            }
        }

        /// <summary>
        /// Cancels the upload file.
        /// </summary>
        /// <param name="fileToCancel">The file to cancel.</param>
        public void CancelUploadFile(FileBatchFile fileToCancel)
        {
            lock (_syncLock)
            {
                // Files are matched by Id, not by reference, so an equal-Id copy can cancel the
                // tracked instance.
                FileBatchFile fileToUpload = _files
                    .Where(f => f.Id == fileToCancel.Id)
                    .FirstOrDefault();

                // mark the file as the one to upload
                if (fileToUpload != null)
                {
                    switch (fileToUpload.Status)
                    {
                        // A New file has not been claimed by any uploader, so it is cancelled
                        // immediately and no uploader will pick it up.
                        case FileBatchFileStatus.New:
                            // if the status of file is new we can resolve cancelling locally def without trying to update server
                            setFileCancelled(fileToUpload);
                            break;
                        // An Uploading file is only flagged; the owning uploader sees Cancel
                        // between chunks and performs the cancellation itself.
                        case FileBatchFileStatus.Uploading:
                            // mark the file as cancelling as the uploading process will cancel if it finds this status
                            fileToUpload.Status = FileBatchFileStatus.Cancel;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Cancels this  batch. All new and in progress transfers are cancelled.
        /// </summary>
        public void CancelBatch()
        {
            // The batch status is set first, so the files cancelled below do not end the batch in
            // Error, and regardless of what individual files were in.
            _status = FileBatchStatus.Cancelled;
            lock (_syncLock)
            {
                // ToList snapshots the matches because cancelling changes statuses while the
                // sequence is being enumerated. The nested lock is re-entrant on the same thread.
                foreach (var file in _files.Where(f =>
                        f.Status == FileBatchFileStatus.New ||
                        f.Status == FileBatchFileStatus.Uploading).ToList())
                {
                    CancelUploadFile(file);
                }
            }

            BatchStatusUpdated(this, new FileBatchStatusUpdatedEventArgs(this, FileBatchStatus.Cancelled));
        }

        /// <summary>
        /// Removes the file from the current file batch. This prevents the remaining file from uploading.
        /// </summary>
        /// <param name="file">The file.</param>
        public void RemoveFile(FileBatchFile file)
        {
            // Active files are cancelled before removal so the uploader stops touching them and
            // owned streams are released.
            if (file.Status == FileBatchFileStatus.New || file.Status == FileBatchFileStatus.Uploading)
            {
                CancelUploadFile(file);
            }

            lock (_syncLock)
            {
                _files.Remove(file);
            }
        }

        /// <summary>
        /// Cancels the batch upload.
        /// </summary>
        public void CancelBatchUpload()
        {
            // Both cancel calls notify the server only; the result callback ignores errors and
            // local file statuses are not changed.
            IDomainResourceService domainResourceService = DomainResourceServiceFactory.CreateResourceService(ServiceSettings);
            domainResourceService.CancelBatch(_batchId, delegate(Result result) { });
        }

        /// <summary>
        /// Cancels the file upload.
        /// </summary>
        /// <param name="file">The file.</param>
        public void CancelFileUpload(FileBatchFile file)
        {
            IDomainResourceService domainResourceService = DomainResourceServiceFactory.CreateResourceService(ServiceSettings);
            domainResourceService.CancelFileUpload(_batchId, file.Id, delegate(Result result) { });
        }
    }
}
