namespace alnevan.galnelio.hub.definition
{
    /// <summary>
    /// Kind of prompt shown before a command runs; Default when nothing is stored.
    /// </summary>
    public enum PromptType
    {
        Default
    }
}
