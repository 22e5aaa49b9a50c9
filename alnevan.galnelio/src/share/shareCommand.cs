/*
 * Operations a share request can name, from saving and starting shares to license and app list
 * lookups.
 */
namespace alnevan.galnelio.share {

	public enum ShareCommand {
		None,
		Save,
		StartShare,
		GetAppListsFromShares,
		GetShare,
		RemoveShare,
		UpdateShare,
		GetDefaultPartitionIdForShareInviteTask,
		GetSharingConfiguration,
		CurrentDomainUserHasLicenseForShare,
		ResolveAppListForEntity
	}
}
