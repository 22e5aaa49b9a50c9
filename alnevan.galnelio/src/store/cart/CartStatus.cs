/*
 * Cart states, serialized by member name through data contract attributes.
 */
using System.Runtime.Serialization;

namespace alnevan.galnelio.store.cart {
    [DataContract]
	public enum CartStatus {
        [EnumMember]
        Open,
        [EnumMember]
        Expired,
        [EnumMember]
        CheckedOut
    }
}
