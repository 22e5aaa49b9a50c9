/*
 * Groups pricing options under label and price column headers, with a copy constructor that
 * duplicates the list option by option.
 */
namespace alnevan.galnelio.app
{
    using System.Collections.Generic;

    public class ProductPricingOptions
    {
        public List<ProductPricingOption> Options { get; set; }

        public string LabelHeader { get; set; }
        public string PriceHeader { get; set; }

        public ProductPricingOptions()
        {
            this.Options = new List<ProductPricingOption>();
        }

        public ProductPricingOptions(ProductPricingOptions productPricingOptions)
        {
            this.LabelHeader = productPricingOptions.LabelHeader;
            this.PriceHeader = productPricingOptions.PriceHeader;
            // Options is always a fresh list here, empty when the source's list is null, and each
            // entry is a new ProductPricingOption, so edits to the copy's options never reach the
            // source.
            this.Options = new List<ProductPricingOption>();

            if (productPricingOptions.Options != null)
            {
                foreach (ProductPricingOption option in productPricingOptions.Options)
                {
                    this.Options.Add(new ProductPricingOption(option));
                }
            }
        }
    }
}
