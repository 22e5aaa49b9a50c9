/*
 * Maps a LicenseRequirement to and from XML, storing each of its three license lists as an
 * optional child section that one LicenseInfoLoader reads and writes.
 */
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.appresource;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.license.loader{
	public class LicenseRequirementLoader: AppResourceLoaderBase<LicenseRequirement>
	{
		/// <summary>
		/// LicenseRequirements serves as both the item and the list element name.
		/// </summary>
		public LicenseRequirementLoader() : base(LicenseXml.LicenseRequirements, LicenseXml.LicenseRequirements)
		{}

		/// <summary>
		/// Each section is looked up by name, so their order in the XML does not matter; a missing
		/// section keeps the list the object already had.
		/// </summary>
		protected override void createFromXml(XElement licenseRequirementXml, LicenseRequirement licenseRequirement)
		{
			LicenseInfoLoader licenseInfoLoader = new LicenseInfoLoader();
			XElement allLicensesXml = licenseRequirementXml.Element(LicenseXml.AllLicenses);
			if (allLicensesXml != null) {
				licenseRequirement.AllLicenses = licenseInfoLoader.CreateListFromXml(allLicensesXml).ToList();
			}
			XElement anyLicensesXml = licenseRequirementXml.Element(LicenseXml.AnyLicenses);
			if (anyLicensesXml != null) {
				licenseRequirement.AnyLicenses = licenseInfoLoader.CreateListFromXml(anyLicensesXml).ToList();
			}
			XElement noneOfLicensesXml = licenseRequirementXml.Element(LicenseXml.NoneOfLicenses);
			if (noneOfLicensesXml != null) {
				licenseRequirement.NoneOfLicenses = licenseInfoLoader.CreateListFromXml(noneOfLicensesXml).ToList();
			}
		}
		
		/// <summary>
		/// Sections are written All, Any, then None, each entry as a License element; a null or
		/// empty list is omitted, and reading it back then keeps the constructor's empty list.
		/// </summary>
		protected override void createXml(LicenseRequirement licenseRequirement, XElement licenseRequirementXml)
		{
			LicenseInfoLoader licenseInfoLoader = new LicenseInfoLoader();

			if (licenseRequirement.AllLicenses != null && licenseRequirement.AllLicenses.Count > 0) {
				licenseRequirementXml.Add(licenseInfoLoader.CreateListXml(licenseRequirement.AllLicenses, LicenseXml.AllLicenses,
					LicenseXml.License));
			}

			if (licenseRequirement.AnyLicenses != null && licenseRequirement.AnyLicenses.Count > 0) {
				licenseRequirementXml.Add(licenseInfoLoader.CreateListXml(licenseRequirement.AnyLicenses, LicenseXml.AnyLicenses,
					LicenseXml.License));
			}

			if (licenseRequirement.NoneOfLicenses != null && licenseRequirement.NoneOfLicenses.Count > 0) {
				licenseRequirementXml.Add(licenseInfoLoader.CreateListXml(licenseRequirement.NoneOfLicenses, LicenseXml.NoneOfLicenses,
					LicenseXml.License));
			}
		}
	}
}
