using System;
using System.Linq;
using alnevan.galnelio.common;
using alnevan.galnelio.message;
using alnevan.galnelio.service;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.file
{
    /// <summary>
    /// Primary uploader is used by a call to <see cref="FileBatch.StartUploads"/> to instantiate multiple upload worker processes. Each worker
    /// process is capable of upload file.
    /// </summary>
    public class FileBatchFileUploader
    {
        private readonly FileBatch _fileBatch;

        /// <summary>
        /// Initializes a new instance of the <see cref="FileBatchFileUploader"/> class.
        /// </summary>
        /// <param name="fileBatch">Primary file batch object that to upload files against.</param>
        public FileBatchFileUploader(FileBatch fileBatch)
        {
            _fileBatch = fileBatch;
        }

        /// <summary>
        /// Runs the specified thread context to upload a file batches files.
        /// </summary>
        /// <param name="threadContext">ThreadContext Object should be null unless uploading against a client bound process.</param>
        public void Run(Object threadContext)
        {
            // Each worker repeatedly claims the next New file until none remain.
            var nextFileToUpload = _fileBatch.prepareNextFileToUpload();

            while (nextFileToUpload != null)
            {
                uploadFile(nextFileToUpload);

                // Any outcome other than Uploaded ends this worker; remaining files are left to
                // other workers or never uploaded in synchronous mode.
                if (nextFileToUpload.Status != FileBatchFileStatus.Uploaded)
                {
                    return;
                }

                nextFileToUpload = _fileBatch.prepareNextFileToUpload();
            }
        }

        private void uploadFile(FileBatchFile file)
        {
            // Guards against a file cancelled between being claimed and this call.
            if (file.Status != FileBatchFileStatus.Uploading) { return; }
            // ChunkSize is in kilobytes; for example, 256 gives 262144-byte chunks.
            Int64 chunkSizeBytes = _fileBatch.ChunkSize * 1024;
            Single percentComplete = 0f;

            // Forced to synchronous so each chunk callback has run before the status check that
            // follows it.
            var resourceService = DomainResourceServiceFactory.CreateResourceService(new ServiceSettings(_fileBatch.ServiceSettings, ThreadingType.Synchronous));

            // since we could use the original stream in another upload (duplicate) we reposition to start
            file.FileDataStream.Position = 0;

            // Empty files are sent as one Done chunk with no data, since the read loop would never
            // run.
            if (file.Size == 0)
            {
                var chunkUploadRequestObject = new FileChunkUploadRequest
                {
                    BatchId = _fileBatch.BatchId,
                    Chunk = 0,
                    ChunkData = Base64.Encode(new byte[0]),
                    Done = true,
                    FileId = file.Id,
                    Session = _fileBatch.ServiceSettings.Session,
                    FileName = file.FileName
                };

                resourceService.UploadFileChunk(chunkUploadRequestObject, delegate (Result commandResult)
                {
                    if (commandResult.HasErrors)
                    {
                        // error upload so set file error condition or escape
                        _fileBatch.setFileErrored(file, FileBatchFileStatus.Errored);
                    }
                });

                // A file the callback marked errored is not reported as uploaded.
                if (file.Status != FileBatchFileStatus.Uploading)
                {
                    return;
                }

                _fileBatch.setFileUploading(file, 1f, 0);
                _fileBatch.setFileUploaded(file);

                return;
            }

            Int64 totalBytesUploaded = 0;
            int chunk = 0;
            // One buffer is reused for every chunk; only readWriteBytes of it are encoded each
            // time.
            Byte[] chunkBuffer = new Byte[chunkSizeBytes]; // allocate our chunk buffer size 
            Int64 fileSize = file.Size;

            // continue until we've uploaded the entire file
            while (totalBytesUploaded < file.Size)
            {
                // Checked before every read, which is how a Cancel set by CancelUploadFile takes
                // effect mid-file.
                if (file.Status == FileBatchFileStatus.Cancel)
                {
                    _fileBatch.setFileCancelled(file);
                    return;
                }

                // determine if we actually have enough to write the entire buffer
                var readBytes = chunkSizeBytes;
                if (totalBytesUploaded + readBytes > file.Size)
                {
                    // Only the final chunk is shortened, for example 1000000 bytes with
                    // 262144-byte chunks leaves 213568.
                    readBytes = (int)(fileSize - totalBytesUploaded); //always less than an int
                }

                // read from the stream into our chunk buffer
                int readWriteBytes = file.FileDataStream.Read(chunkBuffer, 0, (int)readBytes);
                // A zero-byte read before Size is reached means the stream ended early, so the
                // file is marked errored.
                if (readWriteBytes == 0)
                {
                    // read and write of bytes equals nothing, this is an error condition
                    _fileBatch.setFileErrored(file, FileBatchFileStatus.Errored);
                    return;
                }

                // initialize upload chunk request object
                var chunkUploadRequestObject = new FileChunkUploadRequest
                {
                    BatchId = _fileBatch.BatchId,
                    Chunk = chunk++,
                    Done = (totalBytesUploaded + readWriteBytes) == fileSize,
                    FileId = file.Id,
                    FileName = file.FileName,
                    Session = _fileBatch.ServiceSettings.Session,
                    Checksum = file.Checksum
                };

                // covert our buffer to base64
                var chunkData = Base64.Encode(chunkBuffer, 0, readWriteBytes);
                chunkUploadRequestObject.ChunkData = chunkData;

                // perform initial upload request to create our file and initiate streamed upload. Once DONE BYTE is received, the upload should finish
                var startTime = DateTime.Now;
                resourceService.UploadFileChunk(chunkUploadRequestObject, delegate (Result commandResult)
                {
                    if (commandResult.HasErrors)
                    {
                        // an error occurred, try to establish what needs to be done about it
                        var fileErroringState = FileBatchFileStatus.Errored;
                        // An error whose first detail mentions Malicious is reported as Virus
                        // instead of Errored.
                        if (commandResult.Errors.Any() && commandResult.Errors.First().Detail.Contains("Malicious"))
                        {
                            fileErroringState = FileBatchFileStatus.Virus;
                        }
                        // error upload so set file error condition or escape
                        _fileBatch.setFileErrored(file, fileErroringState);
                    }
                    else
                    {
                        var duration = DateTime.Now - startTime;
                    }
                });
                /* 
                 *  check our status period for certain events
                 */
                if (file.Status != FileBatchFileStatus.Uploading)
                {
                    // Something went wrong, try to determine the reason
                    if (file.Status == FileBatchFileStatus.Cancel)
                    {
                        // upload cancelled by user
                        _fileBatch.setFileCancelled(file);
                    }

                    // The uploader stops on any status change; an errored file was already
                    // reported by the callback.
                    return;
                }

                // Counts bytes actually read, which may be fewer than requested, so Done and
                // progress track real data.
                totalBytesUploaded += readWriteBytes;

                percentComplete = totalBytesUploaded / (float)fileSize;

                // update upload progress 
                _fileBatch.setFileUploading(file, percentComplete, totalBytesUploaded);
            }

            // reset to position
            file.FileDataStream.Position = 0;

            // A Cancel flagged after the final chunk skips the Uploaded mark and leaves the file
            // in Cancel.
            if (file.Status == FileBatchFileStatus.Uploading)
            {
                // mark as uploaded
                _fileBatch.setFileUploaded(file);
            }
        }
    }
}
