namespace alnevan.galnelio.file
{
    /// <summary>
    /// Status of the preview of a file, stored as the PreviewStatusId number; 0, also taken for an
    /// empty value, is Unavailable.
    /// </summary>
    public enum PreviewStatus
    {
        Unavailable = 0
    }
}
