/*
 * Callback that receives a legacy hub service result.
 */
namespace alnevan.galnelio.service.legacy {
	public delegate void LegacyHubServiceResultHandler(LegacyHubServiceResult result);
}
