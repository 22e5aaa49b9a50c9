namespace alnevan.galnelio.hub.definition
{
    /// <summary>
    /// Which entity data a message takes its attachments or portable views from; Default when
    /// nothing is stored.
    /// </summary>
    public enum EntityDataScope
    {
        Default
    }
}
