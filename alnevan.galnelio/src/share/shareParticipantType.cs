/*
 * Participant kinds, with the same members and values as ShareHostType.
 */
namespace alnevan.galnelio.share {

	public enum ShareParticipantType {
		Default,
		Contact,
		Domain,
		Group
	}
}
