/*
 * Pairs a product's catalog information with its license information in one serializable object.
 */
using System.Runtime.Serialization;

using alnevan.galnelio.license;

namespace alnevan.galnelio.store.product
{
    [DataContract]
    public class ActiveProductInfo
    {
        [DataMember]
        public ProductInfo ProductInfo { get; set; }
        [DataMember]
        public ProductLicenseInfo LicenseInfo { get; set; }

    }
}
