/*
 * Named list of InvoiceItem, marked as a collection data contract and used for Invoice.Items.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace alnevan.galnelio.store.invoice
{
    [CollectionDataContract]
    public class InvoiceItems : List<InvoiceItem>
    {
        public InvoiceItems() : base()
        {
        }
    }
}
