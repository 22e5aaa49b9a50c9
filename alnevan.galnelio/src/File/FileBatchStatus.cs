namespace alnevan.galnelio.file
{
    /// <summary>
    /// Status of a <see cref="FileBatch"/>: Pending until its uploads start, then Uploading until it
    /// ends as Complete, Cancelled or Error.
    /// </summary>
    public enum FileBatchStatus
    {
        Pending,
        Uploading,
        Complete,
        Cancelled,
        Error
    }
}
