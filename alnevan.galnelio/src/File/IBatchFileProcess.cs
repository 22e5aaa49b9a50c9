namespace alnevan.galnelio.file
{
    /// <summary>
    /// Marks a file that is processed as part of a <see cref="FileBatch"/>.
    /// </summary>
    public interface IBatchFileProcess
    {
    }
}
