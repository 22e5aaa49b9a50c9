/*
 * Store operations, from listing products to installing an app.
 */
namespace alnevan.galnelio.store {
	public enum StoreCommand {
		GetProducts,
		SetAccountingIdentifier,
		PushToAccounting,
		SetDisplayOrder,
		InstallApp
	}
}
