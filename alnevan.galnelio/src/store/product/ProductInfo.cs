/*
 * Groups a product with its publisher and its current version; GetProduct returns one, and both
 * ActiveProductInfo and DomainProductInfo embed one.
 */
using System.Runtime.Serialization;
using alnevan.galnelio.store.publisher;

namespace alnevan.galnelio.store.product
{
    [DataContract]
    public class ProductInfo
    {
        [DataMember]
        public Product Product { get; set; }
        [DataMember]
        public Publisher Publisher { get; set; }
        [DataMember]
        public ProductVersion CurrentVersion { get; set; }
    }
}
