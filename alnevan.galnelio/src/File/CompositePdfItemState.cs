namespace alnevan.galnelio.file
{
    /// <summary>
    /// State of an item of a <see cref="CompositePdf"/>.
    /// </summary>
    public enum CompositePdfItemState
    {
    }
}
