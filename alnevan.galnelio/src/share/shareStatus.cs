/*
 * Share states, from Pending at 0 through Terminated at 3.
 */
namespace alnevan.galnelio.share {

	public enum ShareStatus {
		Pending,
		Active,
		Declined,
		Terminated
	}
}
