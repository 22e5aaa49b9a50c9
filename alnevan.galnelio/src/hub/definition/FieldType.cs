namespace alnevan.galnelio.hub.definition
{
    /// <summary>
    /// Kind of a field definition, stored by name; Default when nothing is stored.
    /// </summary>
    public enum FieldType
    {
        Default
    }
}
