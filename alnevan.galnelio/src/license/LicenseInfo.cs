/*
 * Names a license by name and label and lists the operations that are unlicensed for it.
 */
using System.Collections.Generic;
using alnevan.galnelio.app;

namespace alnevan.galnelio.license
{
	public class LicenseInfo {
		string _name;
		public string Name {
			get { return this._name; }

			set { this._name = value; }
		}
				
		string _label;
		public string Label {
			get { return this._label; }

			set { this._label = value; }
		}
				
		List<AppOperation> _unlicensedOperations;
		public List<AppOperation> UnlicensedOperations {
			get { return this._unlicensedOperations; }

			set { this._unlicensedOperations = value; }
		}

		public LicenseInfo() {
			UnlicensedOperations = new List<AppOperation>();
		}

		/// <summary>
		/// Deep copy: every operation is rebuilt through the AppOperation copy constructor, so
		/// changing the copy's list leaves the source alone; a null source list yields an empty
		/// one, but the argument itself must not be null.
		/// </summary>
		public LicenseInfo(LicenseInfo license) {
			Name = license.Name;
			Label = license.Label;
			UnlicensedOperations = new List<AppOperation>();
			if (license.UnlicensedOperations != null) {
				foreach(AppOperation item in license.UnlicensedOperations) {
					UnlicensedOperations.Add(new AppOperation(item));
				}
			}
		}
	}
}
