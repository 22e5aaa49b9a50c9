namespace alnevan.galnelio.entity.loader.pack.version.one
{
    /// <summary>
    /// The packed form of an attribute value, chosen by the attribute's data type.
    /// </summary>
    public enum PackValueForm
    {
        Text,
        EntitySet,
        Boolean,
        Integer,
        Number,
        Currency,
        DateTime,
        Guid,
        Xml
    }
}
