/*
 * Checkout outcomes numbered from 1, so the default 0 is no named member.
 */
using System.Runtime.Serialization;

namespace alnevan.galnelio.store.checkout {

    [DataContract]
	public enum CheckoutResultStatus {
        [EnumMember]
        PendingRedirect = 1,
        [EnumMember]
        Failed = 2
    }
}
