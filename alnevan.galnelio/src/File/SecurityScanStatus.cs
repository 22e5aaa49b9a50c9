namespace alnevan.galnelio.file
{
    /// <summary>
    /// Status of the security scan of a file.
    /// </summary>
    public enum SecurityScanStatus
    {
        Pending
    }
}
