/*
 * Central table of XML element names shared by the license loaders, so that reading and writing
 * each field use the same key.
 */
namespace alnevan.galnelio.license.loader
{
	/// <summary>
	/// The fields are public static and not readonly, so assigning one changes the name for every
	/// loader that reads it afterwards, including constructors that pass names to their base.
	/// </summary>
	public static class LicenseXml
	{
        public static string ProductLicenseInfo = "ProductLicenseInfo";
        public static string ProductLicenseInfos = "ProductLicenseInfos";
        public static string ProductLabel = "ProductLabel";
        public static string ProductName = "ProductName";
        public static string TotalLicenses = "TotalLicenses";
        public static string AvailableLicenses = "AvailableLicenses";
        public static string AssignedLicenses = "AssignedLicenses";
		/// <summary>
		/// The member is spelled LicenseBatcheInfos; its value is LicenseBatchInfos, the list
		/// element that ProductLicenseInfoLoader looks for.
		/// </summary>
		public static string LicenseBatcheInfos = "LicenseBatchInfos";
		public static string LicenseBatchInfo = "LicenseBatchInfo";
        public static string UserLicenseInfo = "UserLicenseInfo";
        public static string UserLicenseInfos = "UserLicenseInfos";
		public static string LicenseStatus = "LicenseStatus";
		public static string Expiration = "Expiration";
		public static string PurchaserFirstName = "PurchaserFirstName";
		public static string PurchaserLastName = "PurchaserLastName";
		public static string PurchaseDate = "PurchaseDate";
		public static string Purchased = "Purchased";
		public static string Issued = "Issued";
		public static string Available = "Available";
        public static string UserFirstName = "UserFirstName";
        public static string UserLastName = "UserLastName";
        public static string UserKey = "UserKey";
        public static string CompanyLabel = "CompanyLabel";
        public static string Status = "Status";
		
		public static string LicenseBatchId = "LicenseBatchId";
		public static string LicenseId = "LicenseId";
		
		/// <summary>
		/// LicenseRequirementLoader uses this as both item and list name.
		/// </summary>
		public static string LicenseRequirements = "LicenseRequirements";
		public static string AnyLicenses = "AnyLicenses";
		public static string AllLicenses = "AllLicenses";
		public static string NoneOfLicenses = "NoneOfLicenses";
		/// <summary>
		/// License is the item name for LicenseInfoLoader and also the entry name inside each
		/// AllLicenses, AnyLicenses and NoneOfLicenses section.
		/// </summary>
		public static string License = "License";
		public static string Licenses = "Licenses";
		public static string Name = "Name";
		public static string Label = "Label";
		
		public static string UnlicensedOperations = "UnlicensedOperations";
	}
}
