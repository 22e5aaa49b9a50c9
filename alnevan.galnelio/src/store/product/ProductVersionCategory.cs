/*
 * One named category, attached to a product version through ProductVersionId.
 */
using System.Runtime.Serialization;

namespace alnevan.galnelio.store.product
{
    [DataContract]
    public class ProductVersionCategory
    {
        [DataMember]
        public long Id { get; set; }
        [DataMember]
        public long ProductVersionId { get; set; }
        [DataMember]
        public string Name { get; set; }
    }
}
