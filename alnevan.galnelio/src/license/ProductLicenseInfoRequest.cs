/*
 * Product name plus flags for including user info and expired batches.
 */
namespace alnevan.galnelio.license
{
	public class ProductLicenseInfoRequest
	{
		public string ProductName { get; set; }
		public bool IncludeUserInfo {get;set;}
		public bool IncludeExpiredBatches {get;set;}
	}
}
