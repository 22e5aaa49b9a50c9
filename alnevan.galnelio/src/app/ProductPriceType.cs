namespace alnevan.galnelio.app
{
    /// <summary>
    /// How a published product is priced.
    /// </summary>
    public enum ProductPriceType
    {
        Renewal,
    }
}
