/*
 * Per-product license summary: counts, dates, the product's license batches and per-user license
 * details. ProductLicenseInfoLoader maps the name, label, three counts and both lists to XML; that
 * loader does not touch PurchasedDate, RenewalDate or RenewalPeriodInMonths.
 */
using System;
using System.Collections.Generic;

namespace alnevan.galnelio.license
{
	public class ProductLicenseInfo
	{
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
		/// TotalLicenses, AssignedLicenses and AvailableLicenses are set independently; the class
		/// derives none of them from the others or from the batches.
		/// </summary>
		long _totalLicenses;
		public long TotalLicenses {
			get { return this._totalLicenses; }

			set { this._totalLicenses = value; }
		}

		long _assignedLicenses;
		public long AssignedLicenses {
			get { return this._assignedLicenses; }

			set { this._assignedLicenses = value; }
		}
		

		DateTime _purchasedDate;
		public DateTime PurchasedDate {
			get { return this._purchasedDate; }

			set { this._purchasedDate = value; }
		}

		DateTime _renewalDate;
		public DateTime RenewalDate {
			get { return this._renewalDate; }

			set { this._renewalDate = value; }
		}
		
		long _availableLicenses;
		public long AvailableLicenses {
			get { return this._availableLicenses; }

			set { this._availableLicenses = value; }
		}
		
		long _renewalPeriodInMonths;
		public long RenewalPeriodInMonths {
			get { return this._renewalPeriodInMonths; }

			set { this._renewalPeriodInMonths = value; }
		}
		
		List<LicenseBatchInfo> _licenseBatches;
		public List<LicenseBatchInfo> LicenseBatches {
			get { return this._licenseBatches; }

			set { this._licenseBatches = value; }
		}
		
		List<UserLicenseInfo> _userLicenseInfos;
		public List<UserLicenseInfo> UserLicenseInfos {
			get { return this._userLicenseInfos; }

			set { this._userLicenseInfos = value; }
		}

		/// <summary>
		/// Both lists start empty rather than null, so the loader writes an empty list element for
		/// each unless a caller sets a list to null.
		/// </summary>
		public ProductLicenseInfo()
		{
			LicenseBatches = new List<LicenseBatchInfo>();
			UserLicenseInfos = new List<UserLicenseInfo>();
		}
	}
}
