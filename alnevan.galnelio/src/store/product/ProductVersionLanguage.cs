/*
 * One language entry of a product version, holding a culture code and a name, linked through
 * ProductVersionId.
 */
using System.Runtime.Serialization;

namespace alnevan.galnelio.store.product
{
    [DataContract]
    public class ProductVersionLanguage
    {
        [DataMember]
        public long Id { get; set; }
        [DataMember]
        public long ProductVersionId { get; set; }
        [DataMember]
        public string CultureCode { get; set; }
        [DataMember]
        public string Name { get; set; }
    }
}
