/*
 * Serializable record of one purchased license batch: its buyer ids, store invoice, product,
 * license count, and renewal, creation, begin and end dates. Each property is a DataMember, so a
 * DataContract serializer carries all of them.
 */
namespace alnevan.galnelio.license
{
	using System;
	using System.Runtime.Serialization;

	[DataContract]
	public class LicenseBatch {
		[DataMember]
		public long Id { get; set; }
		[DataMember]
		public long StoreInvoiceId { get; set; }
		[DataMember]
		public long PurchasedByDomainId { get; set; }
		[DataMember]
		public long PurchasedByDomainUserId { get; set; }
		[DataMember]
		public long ProductId { get; set; }
		[DataMember]
		public string ProductName { get; set; }
		[DataMember]
		public string ProductLabel { get; set; }
		[DataMember]
		public long Licenses { get; set; }
		[DataMember]
		public DateTime RenewalDate { get; set; }
		[DataMember]
		public long RenewalPeriodInMonths { get; set; }
		[DataMember]
		public DateTime CreatedDate { get; set; }

		[DataMember]
		public DateTime BeginDate { get; set; }

		[DataMember]
		public DateTime EndDate { get; set; }
	}
}
