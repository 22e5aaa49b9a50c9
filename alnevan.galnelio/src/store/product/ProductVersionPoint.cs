/*
 * One titled point with a description, attached to a product version through ProductVersionId and
 * collected in ProductVersion.Points.
 */
using System.Runtime.Serialization;

namespace alnevan.galnelio.store.product
{
    [DataContract]
    public class ProductVersionPoint
    {
        [DataMember]
        public long Id { get; set; }
        [DataMember]
        public long ProductVersionId { get; set; }
        [DataMember]
        public string Title { get; set; }
        [DataMember]
        public string Description { get; set; }
    }
}
