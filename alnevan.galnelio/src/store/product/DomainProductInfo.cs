/*
 * Bundles a product's catalog information, its license information and its version metadata;
 * GetProductsForDomain returns a list of these.
 */
using System.Runtime.Serialization;

using alnevan.galnelio.license;

namespace alnevan.galnelio.store.product
{
    [DataContract]
    public class DomainProductInfo
    {
        [DataMember]
        public ProductInfo ProductInfo { get; set; }
        [DataMember]
        public ProductLicenseInfo LicenseInfo { get; set; }
        [DataMember]
        public ProductVersionMetadata Metadata { get; set; }
    }
}
