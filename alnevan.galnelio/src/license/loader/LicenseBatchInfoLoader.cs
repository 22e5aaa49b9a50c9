/*
 * Maps a LicenseBatchInfo to and from an XML element named LicenseBatchInfo, with lists wrapped in
 * LicenseBatchInfos. Reading pulls each field by its LicenseXml key and skips dates that come back
 * as DateTime.MinValue; writing puts every field back under the same keys.
 */
using System;
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.license.loader
{
	public class LicenseBatchInfoLoader : LoaderBase<LicenseBatchInfo>
	{
		/// <summary>
		/// The session is handed to the base, and ProductLicenseInfoLoader passes its own Session
		/// here. The list constant is spelled LicenseBatcheInfos, but its value is
		/// LicenseBatchInfos.
		/// </summary>
		public LicenseBatchInfoLoader(SessionInstance sessionInstance) : base(LicenseXml.LicenseBatchInfo, LicenseXml.LicenseBatcheInfos, sessionInstance)
		{}

        protected override void createFromXml(XElement licenseBatchInfoXml, LicenseBatchInfo licenseBatchInfo) {
            licenseBatchInfo.LicenseBatchId = licenseBatchInfoXml.GetLong(LicenseXml.LicenseBatchId);
			// A MinValue result counts as no date and leaves Expiration as it was instead of
			// overwriting it; PurchaseDate below follows the same rule.
			DateTime expiration = licenseBatchInfoXml.GetDateTime(LicenseXml.Expiration);
			if (expiration != DateTime.MinValue) {
				licenseBatchInfo.Expiration = expiration;
			}

			licenseBatchInfo.Available = licenseBatchInfoXml.GetLong(LicenseXml.Available);
			licenseBatchInfo.Issued = licenseBatchInfoXml.GetLong(LicenseXml.Issued);
			licenseBatchInfo.Purchased = licenseBatchInfoXml.GetLong(LicenseXml.Purchased);
			DateTime purchaseDate = licenseBatchInfoXml.GetDateTime(LicenseXml.PurchaseDate);
			if (purchaseDate != DateTime.MinValue) {
				licenseBatchInfo.PurchaseDate = purchaseDate;
			}

			licenseBatchInfo.PurchaserFirstName = licenseBatchInfoXml.GetString(LicenseXml.PurchaserFirstName);
			licenseBatchInfo.PurchaserLastName = licenseBatchInfoXml.GetString(LicenseXml.PurchaserLastName);
        }

        /// <summary>
        /// Writes all eight fields unconditionally, including dates still at MinValue; when read
        /// back, those dates are skipped by the checks above.
        /// </summary>
        protected override void createXml(LicenseBatchInfo licenseBatchInfo, XElement licenseBatchInfoXml) {
			licenseBatchInfoXml.SetValue(LicenseXml.LicenseBatchId, licenseBatchInfo.LicenseBatchId);
			licenseBatchInfoXml.SetValue(LicenseXml.Expiration, licenseBatchInfo.Expiration);
			licenseBatchInfoXml.SetValue(LicenseXml.Available, licenseBatchInfo.Available);
			licenseBatchInfoXml.SetValue(LicenseXml.Issued, licenseBatchInfo.Issued);
			licenseBatchInfoXml.SetValue(LicenseXml.Purchased, licenseBatchInfo.Purchased);
			licenseBatchInfoXml.SetValue(LicenseXml.PurchaseDate, licenseBatchInfo.PurchaseDate);
			licenseBatchInfoXml.SetValue(LicenseXml.PurchaserFirstName, licenseBatchInfo.PurchaserFirstName);
			licenseBatchInfoXml.SetValue(LicenseXml.PurchaserLastName, licenseBatchInfo.PurchaserLastName);
        }
	}
}
