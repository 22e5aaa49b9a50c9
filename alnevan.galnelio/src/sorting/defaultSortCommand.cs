/*
 * Operations to get, save or remove a default sort configuration.
 */
namespace alnevan.galnelio.sorting {

	public enum DefaultSortCommand {
		GetConfiguration,
		SaveConfiguration,
		RemoveConfiguration
	}
}
