namespace alnevan.galnelio.app
{
    /// <summary>
    /// How a product is delivered.
    /// </summary>
    public enum ProductDeliveryType
    {
        Default,
    }
}
