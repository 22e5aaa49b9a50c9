namespace alnevan.galnelio.hub.definition.directive
{
    /// <summary>
    /// Where a map or task-close directive takes its values from; Default when nothing is stored.
    /// </summary>
    public enum MapFrom
    {
        Default
    }
}
