/*
 * Describes a single payment recorded on an invoice, with its payment type, date and amount;
 * InvoicePayments collects these for Invoice.Payments.
 */
using System;
using System.Runtime.Serialization;

namespace alnevan.galnelio.store.invoice
{
    [DataContract]
    public class InvoicePayment
    {
        public long Id { get; set; }
        public long InvoiceId { get; set; }
        public InvoicePaymentType PaymentType { get; set; }
        public DateTime Date { get; set; }
        public decimal Amount { get; set; }
    }
}
