/*
 * Byte-sized product image kind with one member, ShowCase, at 1.
 */
using System.Runtime.Serialization;

namespace alnevan.galnelio.store.product {
	[DataContract]
	public enum ProductImageType : byte {
        [EnumMember]
        ShowCase = 1
    }
}
