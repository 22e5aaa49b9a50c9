/*
 * Flat holder for one license batch as shown in product license listings: its id, expiration,
 * purchaser names and purchase date, and three counts. LicenseBatchInfoLoader reads and writes
 * every property from XML, and ProductLicenseInfo keeps a list of these.
 */
using System;

namespace alnevan.galnelio.license
{
	public class LicenseBatchInfo {
		long _licenseBatchId;
		public long LicenseBatchId {
			get { return this._licenseBatchId; }

			set { this._licenseBatchId = value; }
		}
		
		DateTime _expiration;
		public DateTime Expiration {
			get { return this._expiration; }

			set { this._expiration = value; }
		}
		
		string _purchaserFirstName;
		public string PurchaserFirstName {
			get { return this._purchaserFirstName; }

			set { this._purchaserFirstName = value; }
		}
		
		string _purchaserLastName;
		public string PurchaserLastName {
			get { return this._purchaserLastName; }

			set { this._purchaserLastName = value; }
		}
		
		DateTime _purchaseDate;
		public DateTime PurchaseDate {
			get { return this._purchaseDate; }

			set { this._purchaseDate = value; }
		}
		
		/// <summary>
		/// Purchased, Issued and Available are stored independently; nothing here keeps Available
		/// equal to Purchased minus Issued.
		/// </summary>
		long _purchased;
		public long Purchased {
			get { return this._purchased; }

			set { this._purchased = value; }
		}
		
		long _issued;
		public long Issued {
			get { return this._issued; }

			set { this._issued = value; }
		}
		
		long _available;
		public long Available {
			get { return this._available; }

			set { this._available = value; }
		}
	}
}
