/*
 * Loadable app resource that groups licenses into three lists, AnyLicenses, AllLicenses and
 * NoneOfLicenses, which LicenseRequirementLoader reads and writes. Both constructors leave every
 * list non-null, so callers may iterate without null checks unless a list is later set to null.
 */
using System.Collections.Generic;
using alnevan.galnelio.appresource;
using alnevan.galnelio.loader;
using alnevan.galnelio.license.loader;

namespace alnevan.galnelio.license {
	/// <summary>
	/// Binds the type to LicenseRequirementLoader, which maps each list to its own child element.
	/// </summary>
	[Loader(typeof(LicenseRequirementLoader))]
	public class LicenseRequirement: AppResourceBase {
		List<LicenseInfo> _anyLicenses;
		List<LicenseInfo> _allLicenses;
		List<LicenseInfo> _noneOfLicenses;

		public LicenseRequirement() {
			AnyLicenses = new List<LicenseInfo>();
			AllLicenses = new List<LicenseInfo>();
			NoneOfLicenses = new List<LicenseInfo>();
		}

		/// <summary>
		/// Deep copy of every list through the LicenseInfo copy constructor; a null list in the
		/// source becomes an empty list here.
		/// </summary>
		public LicenseRequirement(LicenseRequirement licenseRequirement) {
			AnyLicenses = new List<LicenseInfo>();
			if (licenseRequirement.AnyLicenses != null) {
				foreach(LicenseInfo l in licenseRequirement.AnyLicenses) {
					AnyLicenses.Add(new LicenseInfo(l));
				}
			}

			AllLicenses = new List<LicenseInfo>();
			if (licenseRequirement.AllLicenses != null) {
				foreach(LicenseInfo l in licenseRequirement.AllLicenses) {
					AllLicenses.Add(new LicenseInfo(l));
				}
			}

			NoneOfLicenses = new List<LicenseInfo>();
			if (licenseRequirement.NoneOfLicenses != null) {
				foreach(LicenseInfo l in licenseRequirement.NoneOfLicenses) {
					NoneOfLicenses.Add(new LicenseInfo(l));
				}
			}
        }
		public List<LicenseInfo> AnyLicenses {
			get { return this._anyLicenses; }

			set { this._anyLicenses = value; }
		}
		
		public List<LicenseInfo> AllLicenses {
			get { return this._allLicenses; }

			set { this._allLicenses = value; }
		}
		
		public List<LicenseInfo> NoneOfLicenses {
			get { return this._noneOfLicenses; }

			set { this._noneOfLicenses = value; }
		}
	}
}
