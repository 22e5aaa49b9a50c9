namespace alnevan.galnelio.hub.definition.assignment
{
    /// <summary>
    /// Where a Resolve assignment looks its path up; Partition when nothing is stored.
    /// </summary>
    public enum ResolveType
    {
        Partition
    }
}
