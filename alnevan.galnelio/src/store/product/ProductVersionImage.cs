/*
 * One image of a product version, stored as raw bytes, with an image type that tells which kind of
 * image it is.
 */
using System.Runtime.Serialization;

namespace alnevan.galnelio.store.product
{
    [DataContract]
    public class ProductVersionImage
    {
        [DataMember]
        public long Id { get; set; }
        [DataMember]
        public long ProductVersionId { get; set; }
        [DataMember]
        public ProductImageType ImageType { get; set; }
        [DataMember]
        public byte[] ImageData { get; set; }
    }
}
