/*
 * Kinds of share host: default, contact, domain or group.
 */
namespace alnevan.galnelio.share {

	public enum ShareHostType {
		Default,
		Contact,
		Domain,
		Group
	}
}
