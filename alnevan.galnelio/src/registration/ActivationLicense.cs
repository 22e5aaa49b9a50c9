/*
 * Product name and license count; Registration builds one per configured product.
 */
namespace alnevan.galnelio.registration
{
    public sealed class ActivationLicense
    {
        public string ProductName { get; set; }
        public long Count { get; set; }
    }
}
