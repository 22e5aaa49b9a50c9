/*
 * Named list of InvoicePayment, marked as a collection data contract and used for
 * Invoice.Payments.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace alnevan.galnelio.store.invoice
{
    [CollectionDataContract]
    public class InvoicePayments : List<InvoicePayment>
    {
        public InvoicePayments() : base()
        {
        }
    }
}
