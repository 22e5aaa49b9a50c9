/*
 * Reply of GetRegistrationInfo: two flags about an email address's account.
 */
using alnevan.galnelio.entity;

namespace alnevan.galnelio.registration
{
	public sealed class RegistrationInfo
	{
		public bool IsAccountRegistered { get; set; }
		public bool IsInDomain { get; set; }
	}
}
