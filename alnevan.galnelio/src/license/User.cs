/*
 * Serializable reference to a user, holding only its domain user id.
 */
using System.Runtime.Serialization;

namespace alnevan.galnelio.license
{
	[DataContract]	
	public class User {
		[DataMember]
		public long DomainUserId { get; set; }
	}
}
