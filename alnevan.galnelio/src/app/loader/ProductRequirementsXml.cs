/*
 * Holds the name strings for product requirements; SoftwareRequirements pairs with
 * SoftwareRequirement, and Requirements has the same text as ProductInfoXml.Requirements.
 */
namespace alnevan.galnelio.app.loader {
    public static class ProductRequirementsXml {
        public const string Requirements = "Requirements";
        public const string PlatformLicense = "PlatformLicense";
        public const string Browser = "Browser";
        public const string SoftwareRequirement = "SoftwareRequirement";
        public const string SoftwareRequirements = "SoftwareRequirements";
        public const string Name = "Name";
    }
}
