/*
 * Per-user license record: the user, the product and batch, its status and expiration, and an
 * assignment token. Every property is a plain field-backed accessor with no validation.
 */
using System;

namespace alnevan.galnelio.license
{
	public class UserLicenseInfo {
		long _domainUserId;
		public long DomainUserId {
			get { return this._domainUserId; }

			set { this._domainUserId = value; }
		}
		
		string _userKey;
		public string UserKey {
			get { return this._userKey; }

			set { this._userKey = value; }
		}
		
		string _userFirstName;
		public string UserFirstName {
			get { return this._userFirstName; }

			set { this._userFirstName = value; }
		}
		
		string _userLastName;
		public string UserLastName {
			get { return this._userLastName; }

			set { this._userLastName = value; }
		}
		
		string _companyLabel;
		public string CompanyLabel {
			get { return this._companyLabel; }

			set { this._companyLabel = value; }
		}
		
		/// <summary>
		/// Status is typed as UserLicenseStatus while LicenseStatus is a free string; the class
		/// sets neither from the other, so the two can disagree.
		/// </summary>
		UserLicenseStatus _status;
		public UserLicenseStatus Status {
			get { return this._status; }

			set { this._status = value; }
		}
		
		string _licenseStatus;
		public string LicenseStatus {
			get { return this._licenseStatus; }

			set { this._licenseStatus = value; }
		}
		
		/// <summary>
		/// If never set, this stays at DateTime.MinValue, the default for a DateTime field.
		/// </summary>
		DateTime _expiration;
		public DateTime Expiration {
			get { return this._expiration; }

			set { this._expiration = value; }
		}
		
		string _productName;
		public string ProductName {
			get { return this._productName; }

			set { this._productName = value; }
		}
		
		string _productLabel;
		public string ProductLabel {
			get { return this._productLabel; }

			set { this._productLabel = value; }
		}
		
		/// <summary>
		/// LicenseBatchId matches LicenseBatchInfo.LicenseBatchId in name and type; this class
		/// checks no link between them.
		/// </summary>
		long _licenseBatchId;
		public long LicenseBatchId {
			get { return this._licenseBatchId; }

			set { this._licenseBatchId = value; }
		}
		
		long _licenseId;
		public long LicenseId {
			get { return this._licenseId; }

			set { this._licenseId = value; }
		}
		
		string _assigmentToken;
		public string AssigmentToken {
			get { return this._assigmentToken; }

			set { this._assigmentToken = value; }
		}
	}
}
