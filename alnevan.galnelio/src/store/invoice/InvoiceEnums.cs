/*
 * Byte-sized invoice enums starting at 1. Only InvoiceStatus carries data contract attributes.
 */
using System.Runtime.Serialization;

namespace alnevan.galnelio.store.invoice {
	[DataContract]
	public enum InvoiceStatus : byte {
		[EnumMember]
		Ordered = 1,
		[EnumMember]
		Fulfilled = 2
	}

    public enum InvoicePaymentType : byte
    {
        CreditCard = 1,
		PurchaseOrder = 2
    }
}
