namespace alnevan.galnelio.property
{
    /// <summary>
    /// Defines an object with extendable properties on it.
    /// </summary>
    public interface IPropertied
    {
        /// <summary>
        /// Properties have a getter only; callers change the collection itself.
        /// </summary>
        PropertyCollection Properties
        {
            get;
        }
    }
}
