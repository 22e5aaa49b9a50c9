/*
 * Data contract for an invoice: its company and contact, held both as ids and as full objects,
 * plus its date, status, cart code, line items and payments.
 */
using System;
using System.Runtime.Serialization;
using alnevan.galnelio.store.company;
using alnevan.galnelio.store.contact;

namespace alnevan.galnelio.store.invoice
{
    [DataContract]
    public class Invoice
    {
        [DataMember]
        public long Id { get; set; }
        [DataMember]
        public long CompanyId { get; set; }
        [DataMember]
        public long ContactId { get; set; }
        [DataMember]
        public DateTime Date { get; set; }
        [DataMember]
        public InvoiceStatus Status { get; set; }
        [DataMember]
        public InvoiceItems Items { get; set; }
        [DataMember]
        public InvoicePayments Payments { get; set; }
        [DataMember]
        public long YearMultiplier { get; set; }
        [DataMember]
        public string CartCode { get; set; }
        [DataMember]
        public Company Company { get; set; }
        [DataMember]
        public Contact Contact { get; set; }


        /// <summary>
        /// Starts Items and Payments as empty lists, so code that builds an invoice can add to them
        /// at once without a null check.
        /// </summary>
        public Invoice()
        {
            Items = new InvoiceItems();
            Payments = new InvoicePayments();
        }
    }
}
