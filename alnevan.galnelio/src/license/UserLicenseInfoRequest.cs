/*
 * Request pairing a user key with a product name.
 */
namespace alnevan.galnelio.license
{
	public class UserLicenseInfoRequest
    {
		public string UserKey { get; set; }

		public string ProductName { get; set; }
    }
}
