/*
 * Holds one pricing choice as a label, a value string and a decimal unit price; the copy
 * constructor copies all three and throws NullReferenceException on a null argument.
 */
namespace alnevan.galnelio.app
{
    using alnevan.galnelio.entity;

    public class ProductPricingOption
    {
        public string Label { get; set; }
        public string Value { get; set; }
        public decimal UnitPrice { get; set; }

        public ProductPricingOption()
        {
        }

        public ProductPricingOption(ProductPricingOption productPricingOption)
        {
            Label = productPricingOption.Label;
            Value = productPricingOption.Value;
            UnitPrice = productPricingOption.UnitPrice;
        }
    }
}
