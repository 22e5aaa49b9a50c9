/*
 * One tier of a product's accounting identifiers, set by a minimum quantity, with an accounting
 * identifier and a renewal accounting identifier for that tier.
 */
using System.Runtime.Serialization;

namespace alnevan.galnelio.store.product
{
    [DataContract]
    public class ProductTieredAccountingIdentifier
    {
        [DataMember]
        public long Id { get; set; }
        [DataMember]
        public long ProductId { get; set; }
        [DataMember]
        public long MinimumQuantity { get; set; }
        [DataMember]
        public string AccountingIdentifier { get; set; }
        [DataMember]
        public string RenewalAccountingIdentifier { get; set; }
    }
}
