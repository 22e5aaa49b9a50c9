/*
 * One invoice line: a quantity of a product version at a unit price, carried both as ids and as
 * the full Product and ProductVersion objects.
 */
using System.Runtime.Serialization;
using alnevan.galnelio.store.product;

namespace alnevan.galnelio.store.invoice
{
    [DataContract]
    public class InvoiceItem
    {
        [DataMember]
        public long Id { get; set; }
        [DataMember]
        public long InvoiceId { get; set; }
        [DataMember]
        public long ProductId { get; set; }
        [DataMember]
        public long ProductVersionId { get; set; }
        [DataMember]
        public long Quantity { get; set; }
        [DataMember]
        public decimal UnitPrice { get; set; }
        [DataMember]
        public Product Product { get; set; }
        [DataMember]
        public ProductVersion ProductVersion { get; set; }
    }
}
