namespace alnevan.galnelio.app
{
    /// <summary>
    /// Kind of a published product.
    /// </summary>
    public enum ProductType
    {
        App,
    }
}
