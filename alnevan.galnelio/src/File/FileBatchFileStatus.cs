namespace alnevan.galnelio.file
{
    /// <summary>
    /// Status of a <see cref="FileBatchFile"/>. Cancel marks a file whose upload is running as to
    /// be cancelled; the uploader then sets Cancelled. Virus marks a file the server refused as
    /// malicious.
    /// </summary>
    public enum FileBatchFileStatus
    {
        New,
        Uploading,
        Uploaded,
        Errored,
        Cancel,
        Cancelled,
        Virus
    }
}
