/*
 * Holds the name strings for app publishing and pricing. Nearly every value equals its constant's
 * name, with plural and single pairs such as PricingTiers and PricingTier, or PricingOptions and
 * PricingOption. ProductInfo has the same text as ProductInfoXml.ProductInfo, so either constant
 * gives the same name.
 */
namespace alnevan.galnelio.app.loader {
    public static class AppPublishingXml {
        public const string Cultures = "Cultures";
        public const string ProductType = "ProductType";
        /// <summary>
        /// The text here is "VisibilityType", without the Store prefix, so a search for
        /// "StoreVisibilityType" in data finds nothing; match on this constant's value instead.
        /// </summary>
        public const string StoreVisibilityType = "VisibilityType";
        public const string IsAvailable = "IsAvailable";
        public const string AvailabilityText = "AvailabilityText";
        public const string SupportsStandalone = "SupportsStandalone";
        public const string UnitPrice = "UnitPrice";
        public const string RenewalPrice = "RenewalPrice";
        public const string PriceType = "PriceType";
        public const string RenewalPeriod = "RenewalPeriod";
        public const string PublisherKey = "PublisherKey";
        public const string DisplayOrder = "DisplayOrder";
        public const string MinimumQuantity = "MinimumQuantity";
        public const string PricingTier = "PricingTier";
        public const string PricingTiers = "PricingTiers";
        public const string PricingOption = "PricingOption";
        public const string PricingOptions = "PricingOptions";
        public const string TestStatus = "TestStatus";
        public const string ReleaseStatus = "ReleaseStatus";
        public const string Tag = "Tag";
        public const string LabelHeader = "LabelHeader";
        public const string Label = "Label";
        public const string PriceHeader = "PriceHeader";
        public const string Value = "Value";
        public const string Licensing = "Licensing";
        public const string ProductInfo = "ProductInfo";
    }
}
