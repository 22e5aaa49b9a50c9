/*
 * Maps a LicenseInfo to and from a License element, with lists wrapped in Licenses, and delegates
 * the unlicensed operations to AppOperationLoader.
 */
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.app.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.license.loader
{
	public class LicenseInfoLoader: LoaderBase<LicenseInfo>
	{
		/// <summary>
		/// Unlike the batch and product loaders, this one is built without a session.
		/// </summary>
		public LicenseInfoLoader() : base(LicenseXml.License, LicenseXml.Licenses)
		{}

        protected override void createFromXml(XElement licenseXml, LicenseInfo license) {
            license.Name = licenseXml.GetString(LicenseXml.Name);
            license.Label = licenseXml.GetString(LicenseXml.Label);
						// When UnlicensedOperations is absent, the property is left untouched,
						// which for a freshly constructed LicenseInfo is an empty list.
						XElement unlicensedOperationsXml = licenseXml.Element(LicenseXml.UnlicensedOperations);
			if (unlicensedOperationsXml != null) {
				AppOperationLoader appOperationLoader = new AppOperationLoader();
				license.UnlicensedOperations = appOperationLoader.CreateListFromXml(unlicensedOperationsXml).ToList();
            }
        }

        protected override void createXml(LicenseInfo license, XElement licenseXml) {
            licenseXml.SetValue(LicenseXml.Name, license.Name);
            licenseXml.SetValue(LicenseXml.Label, license.Label);
			// A null or empty list writes no element, so reading back leaves the default list;
			// items are written as Operation children.
			if (license.UnlicensedOperations != null && license.UnlicensedOperations.Count > 0) {
				AppOperationLoader appOperationLoader = new AppOperationLoader();
				licenseXml.Add(appOperationLoader.CreateListXml(license.UnlicensedOperations,LicenseXml.UnlicensedOperations, "Operation"));
			}
        }
	}
}
